/*
 * Drives one of two locally controlled 2D fighters on each physics step. It reads that player's
 * keys, sets Rigidbody2D velocity for walking, running, double jumping and wall jumping, and
 * switches animator flags to match. Ground and wall contact come from static flags on
 * Checkground1, CheckWall_l1 and CheckWall_r1, not from this object. A punch turns on one of two
 * hitbox objects on the facing side, and Agolp, called from outside, starts a short knockback that
 * overrides horizontal input. Flags such as canjumpag, cj and cangolp carry across steps, so the
 * order of the blocks in FixedUpdate decides which velocity wins.
 */
using UnityEngine;

public class Nmove1 : MonoBehaviour
{
    private Rigidbody2D rb2D;

    public float h_speed;
    public float j_speed;
    public float r_speed;

    /// <summary>
    /// Index into the key arrays, which hold two entries each, so only 0 and 1 select keys.
    /// </summary>
    public int player;

    float fallMultipllier = 2.0f;
    float lowJumpMultiplier = 2.0f;
    private string[] bt_derecha = { "d", "l"};
    private string[] bt_izquierda = { "a", "j" };
    private string[] bt_arriba = { "w", "i" };

    KeyCode[] bt_correr = { KeyCode.LeftShift, KeyCode.N };

    private int lado = 1;

    /// <summary>
    /// Remaining jumps, starting at 2; it is refilled only when it has reached zero while grounded.
    /// </summary>
    private int jcounter = 2;

    private float walkSpeed;

    private float t, time;

    public bool cwj, cgr, iwj, cj;

    /// <summary>
    /// Facing index into golp: it is 1 after moving right and 0 after moving left.
    /// </summary>
    private int lsg = 1;


    public GameObject[] golp = new GameObject[2];
    private int sentido_golpe = 1;

    private SpriteRenderer spRen;
    private bool canjumpag;

    public Animator animator;

    private bool golpe;
    private float tem;

    public float temp;
    public float gt;
    public bool cangolp = true;
    void Start()
    {
        rb2D = GetComponent<Rigidbody2D>();
        // Keeps the inspector walk speed, because h_speed is overwritten on every step by the run
        // toggle.
        walkSpeed = h_speed;
        spRen = GetComponent<SpriteRenderer>();
        golp[0].SetActive(false);
        golp[1].SetActive(false);
    }
    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime gives the fixed step. canjumpag turns true only while the
    /// up key is released, so holding the key cannot fire a second jump.
    /// </summary>
    void FixedUpdate()
    { if (!Input.GetKey(bt_arriba[player]))
            canjumpag = true;
        if (golpe)
        {
            tem += Time.deltaTime;
            spRen.material.color = Color.red;
            rb2D .velocity = new Vector2(h_speed * 3 * sentido_golpe, rb2D.velocity.y);
            // Knockback lasts 0.3 s, with sideways speed at three times the current h_speed in
            // direction sentido_golpe: 5 × 3 × -1 gives -15. Afterwards x is zeroed and the tint
            // is cleared.
            if (tem>0.3)
            {
                golpe = false;
                tem = 0f;
                rb2D.velocity = new Vector2(0, rb2D.velocity.y);
                spRen.material.color = Color.white;
            }
        }
        rb2D.gravityScale = 1;
        if (Input.GetKey(bt_correr[player]))//Raios velocidad
        {

            h_speed = r_speed;
        }

        else
        {
            h_speed = walkSpeed;
        }

        // The !golpe checks keep player input from cancelling knockback velocity.
        if (Input.GetKey(bt_derecha[player]) && !golpe)
        {
            rb2D.velocity = new Vector2(h_speed, rb2D.velocity.y);
            // flipX is set when facing right, so the unflipped sprite faces left.
            spRen.flipX = true;
            lsg = 1;
            if (Checkground1.isGrounde)
            {
                animator.SetBool("Run", true);
            }
            else
            {
                animator.SetBool("Run", false);
            }
            // right
        }
        else if (Input.GetKey(bt_izquierda[player]) && !golpe)
        {
            rb2D.velocity = new Vector2(-h_speed, rb2D.velocity.y);
            spRen.flipX = false;
            lsg = 0;
            if (Checkground1.isGrounde)
            {
                animator.SetBool("Run", true);
            }
            else
            {
                animator.SetBool("Run", false);
            }

            // left
        }
        else
        {
            if (!golpe)
            {
                rb2D.velocity = new Vector2(0, rb2D.velocity.y);
                animator.SetBool("Run", false);
            }
            
           // idle
        }
        // Ground state comes from player 2's own sensor, Checkground1.
        if (!Checkground1.isGrounde && !cj)
        {
            animator.SetBool("Jump", true);
        }
        else
            animator.SetBool("Jump", false);
        // jump
        if (Input.GetKey(bt_arriba[player]))
        {
            if (Checkground1.isGrounde || jcounter > 0)
            {
                // Normal jumps are blocked while touching a wall, and the wall-jump block below
                // handles that case instead.
                if (canjumpag && ! CheckWall_l1.wallChecked_l && ! CheckWall_r1.wallChecked_r)
                {
                    rb2D.velocity = new Vector2(rb2D.velocity.x, j_speed);
                    canjumpag = false;
                    jcounter--;
                }

            }
            

        }

        // Adds extra gravity when falling and when rising with the key released. With gravity
        // -9.81, multiplier 2 and a 0.02 s step, each step adds about -0.39 to y velocity.
        if (rb2D.velocity.y < 0)
        {
            rb2D.velocity += Vector2.up * Physics2D.gravity.y * (fallMultipllier) * Time.deltaTime;
        }

        if (rb2D.velocity.y > 0 && !Input.GetKey(bt_arriba[player]))
        {
            rb2D.velocity += Vector2.up * Physics2D.gravity.y * (lowJumpMultiplier) * Time.deltaTime;
        }

        if (Input.GetKey(bt_arriba[player]) && CheckWall_l1.wallChecked_l && !Checkground1.isGrounde && canjumpag)
        {
            // Touching the left wall pushes right (lado 1), and the right wall pushes left.
            lado = 1;

            cj = true;
        }

        else if (Input.GetKey(bt_arriba[player]) && CheckWall_r1.wallChecked_r && !Checkground1.isGrounde && canjumpag)
        {
            lado = -1;

            cj = true;                                  //wall jumping
        }

        // Runs after horizontal input, so it overwrites that input. For 0.2 s velocity is fixed at
        // twice walkSpeed away from the wall and upward: walkSpeed 5 off a left wall gives (10,
        // 10). Clearing canjumpag at the end means the key must be released before another jump.
        if (cj)                                 // applying the wall jump force
        {
            iwj = true;


            rb2D.velocity = new Vector2(walkSpeed * 2 * lado, walkSpeed * 2);

            t += Time.deltaTime;
            if (t >= 0.2f)
            {
                iwj = false;


                cj = false;
                canjumpag = false;
                t = 0;
            }
        }

        if (jcounter <=0 && Checkground1.isGrounde)
        {
            jcounter = 2;
        }

        temp += Time.deltaTime;
        // The punch is always on the "b" key, whatever the player index.
        if (Input.GetKeyDown("b")|| Input.GetKey("b"))
        {
            if (cangolp)
            {
                // While b is held, the hitbox stays on and gt accumulates, and temp restarts on
                // each active punch step.
                golp[lsg].SetActive(true);
                animator.SetBool("Punch", true);
                temp = 0;
                gt += Time.deltaTime;
            }
            
        }
        // Ends the punch after 0.2 s of holding, or on release, and locks further punches. This
        // check runs before the re-enable check, so on a step with the key released and temp above
        // 0.6 s, cangolp still ends true. A new punch therefore needs a release plus 0.6 s since
        // the last active punch step.
        if (gt >= 0.2f || !Input.GetKey("b"))
        {
            golp[0].SetActive(false); golp[1].SetActive(false);
            animator.SetBool("Punch", false);
            gt = 0;
            cangolp = false;
        }
        if (!Input.GetKey("b")&& temp>0.6)
        {
            cangolp = true;
        }
    }
    /// <summary>
    /// Called from outside to start knockback. b is used as a signed speed multiplier, so 1 or -1
    /// sets the direction.
    /// </summary>
    public void Agolp(bool a, int b)
    {
        golpe = a;
        sentido_golpe = b;
        Debug.Log("true");
    }
}
