/*
 * Left-side sensor for the player2 object that works like the player1 version but reacts to dam
 * hits. Any trigger exit clears the static flag, even if another collider still overlaps.
 */
using UnityEngine;

public class CheckWall_l1 : MonoBehaviour
{
    public static bool wallChecked_l;
    public static bool golpe;
    Nmove1 nm;
    Combate cb;

    // Start is called before the first frame update
    void Start()
    {
        nm = GameObject.FindGameObjectWithTag("player2").GetComponent<Nmove1>();
        cb = GameObject.FindGameObjectWithTag("player2").GetComponent<Combate>();
    }


    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag != "targ")
        {
            wallChecked_l = true;
            if (collision.gameObject.tag == "dam")
            {
                nm.Agolp(true, 1);
                // DamageControl scales this base damage of 3 by the victim's current combo.
                cb.DamageControl(3);
            }
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        wallChecked_l = false;
    }
}
