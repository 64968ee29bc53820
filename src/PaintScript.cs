/*
 * Makes its renderer blink: visible at start, then switched on and off by a step counter during
 * physics updates.
 */
using UnityEngine;

public class PaintScript : MonoBehaviour
{
    bool b = true;
    Transform xyz;
    SpriteRenderer spriteRenderer;
    public SpriteRenderer BOB;
    public Renderer rend;
    int i;

    void Start()
    {
        xyz = GetComponent<Transform>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        rend = GetComponent<Renderer>();
        rend.enabled = true;
        i = 0;
    }

    void FixedUpdate()
    {
        // The reset comes before the increment, so the first toggle falls on the 16th step and
        // each later one 15 steps after.
        if (i == 15)
        {
            i = 0;
            if (rend.enabled)
            {
                rend.enabled = false;
            }
            else
            {
                rend.enabled = true;
            }

        }
        i++;
    }
}
