/*
 * Moves the player from the keyboard during physics steps and starts a brush attack with space,
 * driving an Animator through its "speed" and "attackbrush" parameters. Each step first clears
 * both parameters, then sets them again only for keys that act, so releasing a key stops the walk
 * or attack flag on the next step. Nothing moves and no new attack starts while the
 * "BrushSlashAnimation" state plays. Position stays roughly inside a box: x from -4 to 80, y from
 * -4.3 to -3.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    public Animator animator;
    public Transform xyz;
    public float runSpeed = 0.05f;
    /// <summary>
    /// All four SmoothDamp calls share this, so velocity built up in one direction carries into the
    /// next call.
    /// </summary>
    private Vector3 m_Velocity = Vector3.zero;
    public Transform target;
    public AudioSource sound;
    public SpriteRenderer a;

    void Start()
    {
        xyz = GetComponent<Transform>();
        a = GetComponent<SpriteRenderer>();
        sound = GetComponent<AudioSource>();
        sound.Play();
        target = GameObject.FindWithTag("Ennemie").transform;
    }

    void FixedUpdate()
    {
        animator.SetBool("attackbrush", false);
        animator.SetFloat("speed", 0);

        if(Input.GetKey("d"))
        {
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName("BrushSlashAnimation") && xyz.position.x < 80)
            {
                // SmoothDamp aims one unit ahead and moves only part of the way there, with
                // runSpeed as the smoothing time; while the key is held, the aim moves ahead again
                // each step.
                xyz.position = Vector3.SmoothDamp(xyz.position, new Vector3(xyz.position.x + 1, xyz.position.y, xyz.position.z), ref m_Velocity, runSpeed);
                a.flipX = false;
                animator.SetFloat("speed", 1);
            }
        }
        if(Input.GetKey("q"))
        {
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName("BrushSlashAnimation") && xyz.position.x > -4)
            {
                xyz.position = Vector3.SmoothDamp(xyz.position, new Vector3(xyz.position.x - 1, xyz.position.y, xyz.position.z), ref m_Velocity, runSpeed);
                a.flipX = true;
                animator.SetFloat("speed", 1);
            }
        }
        if(Input.GetKey("z"))
        {
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName("BrushSlashAnimation") && xyz.position.y < -3)
            {
                xyz.position = Vector3.SmoothDamp(xyz.position, new Vector3(xyz.position.x, xyz.position.y + 1, xyz.position.z), ref m_Velocity, runSpeed);
                animator.SetFloat("speed", 1);
            }
        }
        if(Input.GetKey("s"))
        {
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName("BrushSlashAnimation") && xyz.position.y > -4.3)
            {
                xyz.position = Vector3.SmoothDamp(xyz.position, new Vector3(xyz.position.x, xyz.position.y - 1, xyz.position.z), ref m_Velocity, runSpeed);
                animator.SetFloat("speed", 1);
            }
        }
        if(Input.GetKey("space"))
        {
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName("BrushSlashAnimation"))
            {
                animator.SetBool("attackbrush", true);
            }
        }
    }
}
