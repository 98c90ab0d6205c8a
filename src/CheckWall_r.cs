/*
 * Right-side sensor for player1. A non-targ overlap sets the static wallChecked_r flag, which
 * Nmove reads to block normal jumps and allow wall jumps, and a dam2 hit damages the player.
 */
using UnityEngine;

public class CheckWall_r : MonoBehaviour
{
    public static bool wallChecked_r;
    Nmove nm;
    Combate cb;

    // Start is called before the first frame update
    void Start()
    {
        nm = GameObject.FindGameObjectWithTag("player1").GetComponent<Nmove>();
        cb = GameObject.FindGameObjectWithTag("player1").GetComponent<Combate>();
    }


    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag != "targ")
        {
            wallChecked_r = true;
            if (collision.gameObject.tag == "dam2")
            {
                // Direction -1 knocks the player toward negative x.
                nm.Agolp(true, -1);
                cb.DamageControl(3);
            }
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        wallChecked_r = false;
    }

}
