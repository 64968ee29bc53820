/*
 * Keeps its renderer hidden until E is held while the object tagged "Player" is above y -3 and
 * within one unit of it horizontally; then it plays its audio clip and shows the renderer.
 */
using UnityEngine;

public class BOBpaint : MonoBehaviour
{
    bool b = true;
    Transform xyz;
    SpriteRenderer spriteRenderer;
    public Renderer rend;
    public Transform target;
    public AudioSource sound;
    int i;

    void Start()
    {
        xyz = GetComponent<Transform>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        rend = GetComponent<Renderer>();
        sound = GetComponent<AudioSource>();
        target = GameObject.FindWithTag("Player").transform;
        // Hidden from the start, and nothing in this class hides it again once it is shown.
        rend.enabled = false;
        i = 0;
    }

    void FixedUpdate()
    {
        if (Input.GetKey("e") && xyz.position.x < target.position.x + 1 && xyz.position.x > target.position.x - 1 && target.position.y > -3)
        {
            // Play starts the clip only when it is not already playing, not on every physics step.
            if (!sound.isPlaying)
            {
                sound.Play();
            }
            rend.enabled = true;
        }
    }
}
