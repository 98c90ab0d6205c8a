/*
 * Controls a fighter each physics step in FixedUpdate. player selects one of two key sets for
 * right, left, jump and sprint. Static flags from Checkground and the player-1 wall sensors gate
 * the run animation, double jumps and wall jumps. Knockback from Agolp overrides horizontal input
 * for 0.3 seconds, extra gravity sharpens falls and short hops, and holding z shows a punch hitbox
 * on the facing side.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Nmove : MonoBehaviour
{
    private Rigidbody2D rb2D;
    public AudioClip[] clips = new AudioClip[2];
    public AudioSource pas1, pas2;
    public float h_speed, j_speed, r_speed;
    float fallMultipllier = 2f, lowJumpMultiplier = 2f;
    /// <summary>
    /// Index 0 uses d/a/w with LeftShift and index 1 uses l/j/i with N, so player must be 0 or 1.
    /// </summary>
    string[] bt_derecha = new string[]{"d", "l"};
    string[] bt_izquierda = new string[] { "a", "j" };
    string[] bt_arriba = new string[] { "w", "i" };
    public GameObject[] golp = new GameObject[2];
    KeyCode[] bt_correr = new KeyCode[] { KeyCode.LeftShift, KeyCode.N };
    public int player;
    float walkSpeed, t;
    public float temp;
    public bool cwj, cgr, iwj, cj;
    /// <summary>
    /// jcounter allows two jumps before landing refills it. lsg picks the punch hitbox, 1 for right
    /// and 0 for left, and lado is the wall-jump direction.
    /// </summary>
    int jcounter = 2, lsg = 1, lado = 1;
    bool cangolp = true;
    SpriteRenderer spRen;
    bool canjumpag = false;
    public Animator animator;
    int sentido_golpe = 1;
    public bool golpe; float tem; public float gt;

    void Start()
    {
        rb2D = GetComponent<Rigidbody2D>();
        walkSpeed = h_speed;
        spRen = GetComponent<SpriteRenderer>();
        golp[0].SetActive(false);
        golp[1].SetActive(false);
    }
    void FixedUpdate()
    {

        if (!Input.GetKey(bt_arriba[player]) ) 
        {
            // Releasing jump re-arms jumping, so holding the key gives one jump rather than one
            // per step.
            canjumpag = true;
        }
        rb2D.gravityScale = 1;

        if (golpe)
        {
            tem += Time.deltaTime;
            spRen.material.color = Color.red;
            rb2D.velocity = new Vector2(h_speed * 3 * sentido_golpe, rb2D.velocity.y);
            // Inside FixedUpdate, Time.deltaTime is the fixed step, so knockback lasts about 0.3
            // seconds of physics time.
            if (tem > 0.3) 
            {
                golpe = false;
                tem = 0;
                rb2D.velocity = new Vector2(0, rb2D.velocity.y);
                spRen.material.color = Color.white;
            }
        }
        
        if (Input.GetKey(bt_correr[player]))
        {
            h_speed = r_speed;
        }
        else
        {
            h_speed = walkSpeed;
        }

        if (Input.GetKey(bt_derecha[player]) && !golpe)
        {
            rb2D.velocity = new Vector2(h_speed, rb2D.velocity.y);
            spRen.flipX = true;
            lsg = 1;
            if (Checkground.isGrounded)
            {
                animator.SetBool("Run", true);
            }
            else 
            {
                animator.SetBool("Run", false);
            }
        }
        else if (Input.GetKey(bt_izquierda[player]) && !golpe)
        {
            rb2D.velocity = new Vector2(-h_speed, rb2D.velocity.y);
            spRen.flipX = false;
            lsg = 0;
            if (Checkground.isGrounded)
            {
                animator.SetBool("Run", true);
            }
            else
            {
                animator.SetBool("Run", false);
            }
        }
        else if(!golpe)
        {
            rb2D.velocity = new Vector2(0, rb2D.velocity.y);
            animator.SetBool("Run", false);
        }

        if (!Checkground.isGrounded && !cj)
        {
            animator.SetBool("Jump", true);
        }
        else if (cj)
        {
                animator.SetBool("Jump", false);
        }
        else
        {
            animator.SetBool("Jump", false);
        }

        if (rb2D.velocity.y == 0) 
        {
            animator.SetBool("Jump", false);
        }

        if (Input.GetKey(bt_arriba[player]))
        {
            if ((Checkground.isGrounded || jcounter> 0) ) 
            {
                // Normal jumps are blocked while either wall is touched; the wall jump below
                // handles those cases.
                if (canjumpag && !CheckWall_l.wallChecked_l && !CheckWall_r.wallChecked_r){ 
                rb2D.velocity = new Vector2(rb2D.velocity.x, j_speed);
                    canjumpag = false;
                    jcounter--;}
            }
        }

        

        if (rb2D.velocity.y < 0)
        {
            // A falling body gets extra gravity times fallMultipllier each step. With gravityScale
            // 1, descent therefore accelerates at three times gravity in total.
            rb2D.velocity += Vector2.up * Physics2D.gravity.y * fallMultipllier * Time.deltaTime;
        }

        if (rb2D.velocity.y > 0 && !Input.GetKey(bt_arriba[player]))
        {
            rb2D.velocity += Vector2.up * Physics2D.gravity.y * lowJumpMultiplier * Time.deltaTime;
        }

        if (Input.GetKey(bt_arriba[player]) && CheckWall_l.wallChecked_l && !Checkground.isGrounded && canjumpag)
        {
            lado = 1; cj = true;
        }
        else if (Input.GetKey(bt_arriba[player]) && CheckWall_r.wallChecked_r && !Checkground.isGrounded && canjumpag)
        {
            lado = -1; cj = true;
        }
        if (cj) 
        {
            iwj = true;
            // For 0.2 seconds the velocity is forced to twice walkSpeed, outward and upward. For
            // example, walkSpeed 5 gives (10, 10) off a left wall.
            rb2D.velocity = new Vector2((walkSpeed * 2) * lado, (walkSpeed*2));
            t += Time.deltaTime;
            if(t>= 0.2f){iwj = false; cj = false;
                canjumpag = false; t = 0;}
        }
        if (jcounter <= 0 && Checkground.isGrounded)
        {
            jcounter = 2;
        }

        
        temp += Time.deltaTime;
        if (Input.GetKeyDown("z") || Input.GetKey("z"))
        {
            if (cangolp) 
            {
                golp[lsg].SetActive(true);
                animator.SetBool("Punch", true);
                temp = 0;
                gt += Time.deltaTime;
            }
        }
        // A punch ends after about 0.2 seconds of hold time or on key release, and then locks out.
        if (gt>= 0.2f || !Input.GetKey("z"))
        {
            golp[0].SetActive(false); golp[1].SetActive(false);
            animator.SetBool("Punch", false);
            gt = 0;
            cangolp = false;
        }
        // Punching re-arms once the key is up and 0.6 seconds have passed since the last active
        // punch step.
        if (!Input.GetKey("z") && temp > .6) 
        {
            cangolp = true;
        }

    }

    /// <summary>
    /// The wall sensors call this: a starts the knockback and b gives its x direction, 1 or -1.
    /// </summary>
    public void Agolp(bool a, int b) 
    {
        golpe = a;
        sentido_golpe = b;
        Debug.Log("true");
    }
}
