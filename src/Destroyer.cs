/*
 * Breakable target. The first dam or dam2 trigger hit awards 100 points to player 1's or player
 * 2's name and plays the destroy animation. It then spawns a copy of itself at a random spot and
 * destroys itself after 0.4 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Destroyer : MonoBehaviour
{
    Combate player;
    db_con db;
    Animator anim;
    string n1, n2;
    LvCons unms; 
    void OnTriggerEnter2D(Collider2D collision)
    {
        // The dest animator flag also acts as a guard, so a target scores only once.
        if (anim.GetBool("dest")) return;
        if (collision.gameObject.tag == "dam")
        {
            db.addPoints(n1, 100);
            anim.SetBool("dest", true);
            GenerateSelf();
            Destroy(gameObject, 0.4f);
        }
        if (collision.gameObject.tag == "dam2")
        {
            db.addPoints(n2, 100);
            anim.SetBool("dest", true);
            GenerateSelf();
            Destroy(gameObject, 0.4f);
        }
    }

    void Start()
    {
        db = GameObject.FindGameObjectWithTag("info").GetComponent<db_con>();
        unms = GameObject.FindGameObjectWithTag("Constructor").GetComponent<LvCons>();
        n1 = unms.username1; n2 = unms.username2;
        anim = gameObject.GetComponent<Animator>();
    }

    void GenerateSelf() 
    {
        if (Random.Range(1, 3) == 3) 
        {
            for (int i = 0; i < 2; i++) 
            {
                Instantiate(gameObject, new Vector2(Random.Range(-20, 20), Random.Range(-2, 12)), Quaternion.identity);
            }
        }   
            
            // The spawn position uses integer ranges with exclusive upper bounds, giving x in
            // -20..19 and y in -2..11.
            Instantiate(gameObject, new Vector2(Random.Range(-20, 20), Random.Range(-2, 12)), Quaternion.identity);

    }

}
