/*
 * Left-side sensor for the player1 object. Overlapping anything not tagged targ sets the static
 * wallChecked_l flag, and a dam2 hit also deals damage and knocks the player back.
 */
using UnityEngine;

public class CheckWall_l : MonoBehaviour
{
    public static bool wallChecked_l;
    public static bool golpe;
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
            wallChecked_l = true;
            if (collision.gameObject.tag == "dam2")
            {
                // A direction of 1 drives the knockback velocity toward positive x, away from this
                // left-side contact.
                nm.Agolp(true, 1);
                cb.DamageControl(3);
            }
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        wallChecked_l = false;
    }
}
