/*
 * Right-side sensor for player2. It sets its own static wallChecked_r, which is separate from the
 * player1 class's flag, and dam hits damage the player and push them back.
 */
using UnityEngine;

public class CheckWall_r1 : MonoBehaviour
{
    public static bool wallChecked_r;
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
            wallChecked_r = true;
            if (collision.gameObject.tag == "dam")
            {
                // A negative direction pushes the player away from this right-side contact.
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
