/*
 * When SCour is called, a coroutine fetches leaderboard text from a local web endpoint and writes
 * the same response into both board labels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Leader : MonoBehaviour
{
    
    public Text[] board = new Text[2];
    
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void SCour() 
    {
        StartCoroutine(lea() );
    }
    void ListUp(string texto) 
    {
        board[0].text = texto;
        board[1].text = texto;
    }
    IEnumerator lea() 
    {
        WWW coneccion = new WWW("http://localhost:3000/Assets/Scripts/db_cons.php?");
        // Yielding the WWW waits until the request completes, so its text can be read afterwards.
        yield return coneccion;
        ListUp(coneccion.text);
        coneccion.Dispose();
    }
}
