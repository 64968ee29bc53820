/*
 * Drives an enemy that chases the object tagged "Player", attacks at random when close, and loses
 * one PV on each physics step in which space is held while it is within 1.5 units of the player
 * horizontally. Each step clears the Animator's Move, Punch, Kick and Cross parameters, then sets
 * them again from this step's roll and movement. When PV reaches zero the enemy is hidden and
 * stops updating, and for a boss the "MainMenu" scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Script_ennemie : MonoBehaviour
{
    public Animator animator;
    Transform xyz;
    public Transform target;
    public int u = 10;
    public Renderer rend;
    System.Random random = new System.Random();
    SpriteRenderer spriteRenderer;
    public AudioSource sound;
    /// <summary>
    /// Health points. The zero check comes before this step's space-key damage, so death takes
    /// effect one step after PV reaches zero.
    /// </summary>
    public int PV;
    public bool boss;

    void Start()
    {
        xyz = GetComponent<Transform>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        rend = GetComponent<Renderer>();
        rend.enabled = true;
        sound = GetComponent<AudioSource>();
        target = GameObject.FindWithTag("Player").transform;
    }

    void FixedUpdate()
    {
        animator.SetFloat("Move", 0);
        animator.SetBool("Punch", false);
        animator.SetBool("Kick", false);
        animator.SetBool("Cross", false);

        // Within one unit of the player it may attack first; either way it then walks toward the
        // player, and can take damage and die, below.
        if (xyz.position.x > target.position.x + 1 || xyz.position.x < target.position.x - 1)
        {
            u = 1;
        }
        else
        {
            // Each physics step has a 3 in 100 chance of an attack: a roll of 4 kicks, 7 punches
            // and 18 crosses.
            int number = random.Next(0, 100);
            // For a boss, each attack also plays the attached sound, the same clip that plays on
            // death.
            switch (number)
            {
                case 4:
                    if(boss)
                    {
                        sound.Play();
                    }
                    animator.SetBool("Kick", true);
                    break;
                case 7:
                    if (boss)
                    {
                        sound.Play();
                    }
                    animator.SetBool("Punch", true);
                    break;
                case 18:
                    if (boss)
                    {
                        sound.Play();
                    }
                    animator.SetBool("Cross", true);
                    break;
                default:
                    animator.SetFloat("Move", 0);
                    break;
            }
        }
        // Each check reads the position the previous one may have changed. With the player at x 0,
        // an enemy at x 2 moves to 1.98, but one at x 0.3 moves left and then back right, so it
        // stays put with Move 1 and flipX false. Vertically it settles between 0.2 below and 0.36
        // above the player's y.
        if (xyz.position.x > target.position.x - 0.5)
        {
            xyz.position = new Vector3(xyz.position.x - 0.02f, xyz.position.y, xyz.position.z);
            animator.SetFloat("Move", 1);
            spriteRenderer.flipX = true;
        }
        if (xyz.position.x < target.position.x + 0.5)
        {
            xyz.position = new Vector3(xyz.position.x + 0.02f, xyz.position.y, xyz.position.z);
            animator.SetFloat("Move", 1);
            spriteRenderer.flipX = false;
        }
        if (xyz.position.y > target.position.y - 0.2)
        {
            xyz.position = new Vector3(xyz.position.x, xyz.position.y - 0.02f, xyz.position.z);
            animator.SetFloat("Move", 1);
        }
        if (xyz.position.y < target.position.y + 0.36)
        {
            xyz.position = new Vector3(xyz.position.x, xyz.position.y + 0.02f, xyz.position.z);
            animator.SetFloat("Move", 1);
        }
        // At zero the enemy is hidden and this script disabled, so it stops moving and attacking
        // and its sound plays once.
        if (PV == 0)
        {
            rend.enabled = false;
            enabled = false;
            sound.Play();
            if (boss)
            {
                SceneManager.LoadScene("MainMenu");
            }
        }
        if (Input.GetKey("space"))
        {
            // The damage range is 1.5 units, wider than the one-unit attack range, and only x is
            // compared.
            if(xyz.position.x < target.position.x + 1.5 && xyz.position.x > target.position.x - 1.5)
            {
                PV -= 1;
            }
        }
    }
}
