/*
 * Sends player names and scores to a web endpoint through WWW requests run as coroutines, logging
 * each response. On Start it sends a fixed test entry and passes the reply to conSet, which hides
 * im when the reply is shorter than 16 characters. set registers two names with zero points, and
 * addPoints sends a name with a score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class db_con : MonoBehaviour
{
    [System.Obsolete]
    public GameObject im;
    public string msg;
    public bool conn;




    public void set(string a , string b)

    {

        // The two requests start together and may finish in either order.
        StartCoroutine(user1(a));
        StartCoroutine(user2(b));

    }


    public void addPoints(string name, int pt)
    {

        StartCoroutine(addpts(name, pt));
        

    }

    public void conSet(string cn)
    {

        if (cn.Length < 16)
        {
            im.SetActive(false);
        }






    }



    IEnumerator addpts(string name, int pt)
    {

        WWW coneccion;
        // The name is URL-escaped, with null sent as empty, and points are appended as a plain
        // integer.
        coneccion = new WWW("http://localhost:3000/Assets/Scripts/db.php?uss=" + WWW.EscapeURL(name ?? "") + "&pts=" + pt);
        yield return coneccion;
        Debug.Log(coneccion.text);
    }


    IEnumerator user1(string a)
    {
        WWW coneccion;
        coneccion = new WWW("http://localhost:3000/Assets/Scripts/db.php?uss=" + WWW.EscapeURL(a ?? "") + "&pts="+0);
        yield return coneccion;
        Debug.Log(coneccion.text);

    }

    IEnumerator user2(string a)
    {
        WWW coneccion;
        coneccion = new WWW("http://localhost:3000/Assets/Scripts/db.php?uss=" + WWW.EscapeURL(a ?? "") + "&pts=" + 0);
        yield return coneccion;
        Debug.Log(coneccion.text);

    }


    IEnumerator inicio()
    {
        WWW coneccion;
        coneccion = new WWW("http://localhost:3000/Assets/Scripts/db.php?uss=Test&pts="+ 0);
        yield return coneccion;
        Debug.Log(coneccion.text);
        conSet(coneccion.text);


    }



    // Start is called before the first frame update
    void Start()
    {


        StartCoroutine(inicio());

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
