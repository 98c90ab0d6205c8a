/*
 * Tracks one player's damage percentage, combo and lives. Wall sensors call DamageControl on hits
 * and ground sensors call Fall on ring-outs. Both paths credit the opponent through db_con and
 * LvCons, and they call LvCons.EndGame when lives reach zero. Start must run first so that the
 * sensor, database and level references exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class Combate : MonoBehaviour
{
    
    public int vidas = 3, combo;
    public float damage, prob;
    public int ran, pl;
    public Text indicador;
    public string[] nams = new string[2];
    Checkground cg0;
    Checkground1 cg1;
    db_con db;
    LvCons unms;

    public void DamageControl(int dano) 
    {
        // The multiplier is the square root of hits taken since the last lost life, so combo 4
        // gives 2. Combo 0 would give 0, so it is forced to 1.
        float mlt = Mathf.Sqrt(combo);
        if (combo == 0) 
        {
            mlt = 1;
        }
            
        ran = Random.Range(40, 100);
        // ran/80 is integer division, so it adds 1 when ran is 80 to 99 and 0 otherwise. For
        // example, dano 3 with combo 0 and ran 85 adds 4.
        damage += (dano*mlt) + (ran/80);
        indicador.text = ((Mathf.Round(damage*100) / 100 ) + "%");
        combo++;
       prob = (damage / 3);
        // ran is 40..99, so a knockout becomes possible once damage exceeds 120 and is certain
        // past 297.
        if (ran < prob)
        {
            vidas--;
            SumPoints(pl, (int)damage);
            unms.SavePts(pl, damage);
            damage = 0;  combo = 0;
            indicador.text = (damage + "%");
            if (vidas <= 0) 
            {
                unms.EndGame(pl);
            }
            Teleporter(pl);
            
        }
    }

    public void Fall() 
    {
        SumPoints(pl, (int)damage);
        unms.SavePts(pl, damage);
        vidas--;
        damage = 0; combo = 0;
        indicador.text = (damage + "%");
        if (vidas <= 0)
        {
            unms.EndGame(pl);
        }
    }

    void Start()
    {
       cg0 = GameObject.FindGameObjectWithTag("p1").GetComponent<Checkground>();
       cg1 = GameObject.FindGameObjectWithTag("p2").GetComponent<Checkground1>();
        db = GameObject.FindGameObjectWithTag("info").GetComponent<db_con>();
        unms = GameObject.FindGameObjectWithTag("Constructor").GetComponent<LvCons>();
        nams[0] = unms.username1;
            nams[1] = unms.username2;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void Teleporter(int a) 
    {
        switch (a) 
        {
            case 1:
                cg0.moverlo();
            break;
            case 2:
                cg1.moverlo();
            break;
        }
    }
    public void SumPoints(int nj, int amt) 
    {
         switch(nj) 
        {
            case 1:
                db.addPoints(nams[1], amt) ;break;
            case 2:
                db.addPoints(nams[0], amt); break;

        }


    }


}
