/*
 * Drives the main menu. chngWindw swaps between panel windows, and playerSelector1 records
 * character picks in turns, player 1 then player 2. savename and savename2 take the typed names.
 * Sender hands the picks, the names and a level number to the persistent Manag before Scene loads
 * the fight level. cu_player is the turn counter shared across picks, so each call fills the
 * current player's slot and passes the turn on. The play button appears only after player 2 picks,
 * and seter forwards the names to db_con.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{   
    public AudioSource fuente, fart;
    public AudioClip clip;
    public bool can;
    public GameObject main, creditos, levelgui, namerwd, bt_play;
    public GameObject[] ventanas = new GameObject[5];
    System.Random rdn = new System.Random();
    public GameObject[] cpl1 = new GameObject[4];
    public GameObject[] cpl2 = new GameObject[4];
    Manag inf;
    /// <summary>
    /// cu_player is 1 while player 1 chooses and 2 while player 2 chooses. n1 and n2 hold the
    /// chosen character indices.
    /// </summary>
    public int cu_player = 1, n1, n2;
    /// <summary>
    /// These defaults stay until savename or savename2 replace them. The cnamer case in chngWindw
    /// puts player 1 or player 2 in place of an empty name.
    /// </summary>
    public string name1 = "JUGADOR1", name2 = "JUGADOR2";
    db_con db;

    void Start()
    {
        // The clip is assigned here but playback does not start.
        fuente.clip = clip;
        bt_play.SetActive(false);
        // Manag and db_con sit on the same info-tagged object, and Manag keeps that object across
        // scene loads.
        inf = GameObject.FindGameObjectWithTag("info").GetComponent<Manag>();
        db = GameObject.FindGameObjectWithTag("info").GetComponent<db_con>();
    }

    public void Sender(string nivel) 
    {
        // nivel comes from a UI string, and int.Parse throws a FormatException on non-numeric
        // text.
        int n = int.Parse(nivel);

        // Must run before Scene so that LvCons finds the picks and names when the level starts.
        inf.Cargar(n1, n2, n, name1, name2);
    }

    // Update is called once per frame
    void Update()
    {
    }
    
    public void Scene() 
    {
        // The scene name must match a scene listed in the build settings.
        SceneManager.LoadScene("LVL1");
    }

    /// <summary>
    /// pers is a button key. c1 to c5 pick a fixed index and rnd picks at random; unknown keys do
    /// nothing.
    /// </summary>
    public void playerSelector1(string pers) {
        switch (pers) 
        {
            case ("c1"):
                switch (cu_player) 
                {
                        case 1:
                        // A pick made for player 1 hands the turn to player 2.
                        n1 = 0; cu_player++;
                        for (int i = 0; i < 4; i++)
                        {
                            cpl1[i].SetActive(false);
                        }
                        // Only the selected player 1 preview stays active.
                        cpl1[0].SetActive(true);
                        break;
                    case 2:
                        // Player 2's pick resets the turn to player 1, so the next click starts a
                        // fresh round of picks.
                        n2 = 0; cu_player = 1;
                        for (int i = 0; i < 4; i++)
                        {
                            cpl2[i].SetActive(false);
                        }
                        cpl2[0].SetActive(true);
                        // Play becomes available once both players have picked.
                        bt_play.SetActive(true);
                        break;
                }
            break;
            case ("c2"):
                switch (cu_player)
                {
                    case 1:
                        n1 = 1; cu_player++;
                        for (int i = 0; i < 4; i++)
                        {
                            cpl1[i].SetActive(false);
                        }
                        cpl1[1].SetActive(true);
                        break;
                    case 2:
                        n2 = 1; cu_player = 1;
                        for (int i = 0; i < 4; i++)
                        {
                            cpl2[i].SetActive(false);
                        }
                        cpl2[1].SetActive(true);
                        bt_play.SetActive(true);
                        break;
                }
            break;
            case ("c3"):
                switch (cu_player)
                {
                    case 1:
                        n1 = 2; cu_player++;
                        for (int i = 0; i < 4; i++)
                        {
                            cpl1[i].SetActive(false);
                        }
                        cpl1[2].SetActive(true);
                        break;
                    case 2:
                        n2 = 2; cu_player = 1;
                        for (int i = 0; i < 4; i++)
                        {
                            cpl2[i].SetActive(false);
                        }
                        cpl2[2].SetActive(true);
                        bt_play.SetActive(true);
                        break;
                }
            break;
            case ("c4"):
                switch (cu_player)
                {
                    case 1:
                        n1 = 3; cu_player++;
                        for (int i = 0; i < 4; i++)
                        {
                            cpl1[i].SetActive(false);
                        }
                        cpl1[3].SetActive(true);
                    break;
                    case 2:
                        n2 = 3; cu_player = 1;
                        for (int i = 0; i < 4; i++)
                        {
                            cpl2[i].SetActive(false);
                        }
                        cpl2[3].SetActive(true);
                        bt_play.SetActive(true);
                        break;
                }
            break;
            case ("c5"):
                switch (cu_player)
                {
                    case 1:
                        n1 = 4; cu_player++;
                        for (int i = 0; i < 4; i++)
                        {
                            cpl1[i].SetActive(false);
                        }
                        cpl1[4].SetActive(true);
                    break;
                    case 2:
                        n2 = 4; cu_player = 1;
                        for (int i = 0; i < 4; i++)
                        {
                            cpl2[i].SetActive(false);
                        }
                        cpl2[4].SetActive(true);
                        bt_play.SetActive(true);
                        break;
                }
            break;
            case ("rnd"):
                switch (cu_player)
                {
                    case 1:
                        // Unity's integer Random.Range excludes the upper bound, so r is 0..3, one
                        // of the four previews.
                        int r = Random.Range(0, 4);
                        n1 = r; cu_player++;
                        for (int i = 0; i < 4; i++)
                        {
                            cpl1[i].SetActive(false);
                        }
                        cpl1[r].SetActive(true);
                    break;
                    case 2:
                        // Player 2 gets the same 0..3 range, drawn independently of player 1's
                        // pick.
                        int rn = Random.Range(0, 4);
                        n2 = rn; cu_player = 1;
                        for (int i = 0; i < 4; i++)
                        {
                            cpl2[i].SetActive(false);
                        }
                        cpl2[rn].SetActive(true);
                        bt_play.SetActive(true);
                        break;
                }
            break;
        }
    }

    /// <summary>
    /// Bound to a name input. An empty entry is stored as is until the cnamer case in chngWindw
    /// replaces it.
    /// </summary>
    public void savename(string s)
    {
        name1 = s;
        Debug.Log(name1);
    }
    public void savename2(string s)
    {
        name2 = s;
        Debug.Log(name2);
    }
    public void seter() 
    {
        // Sends whichever names are current, defaults included, to db_con.
        db.set(name1, name2);
    }


    /// <summary>
    /// a names a window. p_selec, main, levels, credits and menu each hide all ventanas and then
    /// show index 1, 0, 2, 3 or 4 respectively. cnamer instead closes the naming window and fills
    /// in any empty names.
    /// </summary>
    public void chngWindw(string a) 
    {
        switch (a) 
        {
            case ("p_selec"):
                for (int i = 0; i < ventanas.Length; i++)
                {
                    // ventanas needs at least five panels because the menu case shows index 4.
                    ventanas[i].SetActive(false);
                }
                ventanas[1].SetActive(true);
                break;
            case ("main"):
                for (int i = 0; i < ventanas.Length; i++)
                {
                    ventanas[i].SetActive(false);
                }
                ventanas[0].SetActive(true);
                break;
            case("levels"):
                for (int i = 0; i < ventanas.Length; i++)
                {
                    ventanas[i].SetActive(false);
                }
                ventanas[2].SetActive(true);
                break;
            case("credits"):
                for (int i = 0; i < ventanas.Length; i++)
                {
                    ventanas[i].SetActive(false);
                }
                ventanas[3].SetActive(true);
                break;
            case ("cnamer"):
                namerwd.SetActive(false);
                // Length < 1 catches empty names only; names made of whitespace pass through
                // unchanged.
                if (name1.Length < 1) { name1 = "player 1"; }
                if (name2.Length < 1) { name2 = "player 2"; }
                break;
            case("menu"):
                    for (int i = 0; i < ventanas.Length; i++)
                    {
                        ventanas[i].SetActive(false);
                    }
                    ventanas[4].SetActive(true);
                break;
        }
    }

    public void frtpl()
    {
        fart.Play();
    }

}
