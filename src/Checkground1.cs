/*
 * Ground sensor for player2 with its own static isGrounde flag. A killer overlap moves este to the
 * respawn point and then calls Fall on the player2 Combate.
 */
using UnityEngine;

public class Checkground1 : MonoBehaviour
{
    public static bool isGrounde;
    public Transform este, respawn;
    public bool puede;
    public int r;
    Combate cb;

    void Start()
    {
        cb = GameObject.FindGameObjectWithTag("player2").GetComponent<Combate>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag != "targ")
        {
            isGrounde = true;
            if (collision.gameObject.tag == "killer")
            {
                moverlo();
                cb.Fall();
            }
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        isGrounde = false;
    }

    /// <summary>
    /// Combate.Teleporter calls this for player 2 after a knockout hit.
    /// </summary>
    public void moverlo() 
    {
        este.transform.position = respawn.transform.position;
    }
}
