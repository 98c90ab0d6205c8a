/*
 * Ground sensor for player1. Any non-targ overlap sets the static isGrounded flag, and touching a
 * killer object moves este to respawn before Combate.Fall removes a life and banks the damage.
 */
using UnityEngine;

public class Checkground : MonoBehaviour
{
    public static bool isGrounded;
    public Transform este, respawn;
    public int r;
    Combate cb;

    void Start() 
    {
        cb = GameObject.FindGameObjectWithTag("player1").GetComponent<Combate>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag != "targ")
        {
            isGrounded = true;
            if (collision.gameObject.tag == "killer")
            {
                moverlo();
                cb.Fall();
            }
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        isGrounded = false;
    }
    /// <summary>
    /// Combate also calls this when a hit knocks player 1 out.
    /// </summary>
    public void moverlo() 
    {
        este.transform.position = respawn.transform.position; 
    }
}
