/*
 * Builds the fight scene from the persistent Manag object. Start activates the chosen characters,
 * portraits and level, then hides the win panel. During play, Combate feeds banked damage in
 * through SavePts and calls EndGame when a player runs out of lives. EndGame then fills the result
 * panel from the accumulated scores.
 */
using UnityEngine;
using UnityEngine.UI;

public class LvCons : MonoBehaviour
{
    public Image UI1, UI2;

    public Text ganador, perdedor, ganador_pts, perdedor_pts, multiplier;
    public Sprite[] Guis = new Sprite[4];
    public GameObject[] P1 = new GameObject[4];
    public GameObject[] P2 = new GameObject[4];
    public GameObject[] Nivel = new GameObject[4];
    public GameObject WonGui;
    /// <summary>
    /// puntos[0] holds the points earned by player 1 and puntos[1] those earned by player 2, both
    /// filled from the opponent's banked damage.
    /// </summary>
    public int[] puntos = new int[2];
    public string username1, username2;
    public int numero, paints;

    Manag manager;

    public void SavePts(int nj, float pts) 
    {
        int i = (int)pts;
        // The losing player nj credits the other slot: nj 1 adds to puntos[1] and nj 2 adds to
        // puntos[0]. Any other value adds nothing.
        numero = nj - 1;
        paints = i;
        switch (numero)
        {
            case (0):
                paints = i;
                puntos[1] += i;
                break;
            case (1):
                paints = i;
                puntos[0] += i;
                break;
        }
    }

    public void EndGame(int nj) 
    {
        WonGui.SetActive(true);
        int n = nj - 1;
        int mlt;
        if (n == 0) 
        {
            perdedor.text = username1;
            perdedor_pts.text = ("" + puntos[n]);
            ganador.text = username2;
            ganador_pts.text = ("" + puntos[1]);
            // Only the branch where player 1 loses sets the multiplier text, which is three times
            // player 1's points.
            mlt = puntos[n] * 3;
            multiplier.text = ( "" + mlt);
        }
        else 
        {
            perdedor.text = username2;
            perdedor_pts.text = ("" + puntos[1]);
            ganador.text = username1;
            ganador_pts.text = ("" + puntos[0]);
        }
    }

    public void P1S(int a)
    {
        for (int i = 0; i < P1.Length; i++)
        {
            P1[i].SetActive(false);
        }
        P1[a].SetActive(true);
    }
    public void P2S(int a)
    {
        for (int i = 0; i < P2.Length; i++)
        {
            P2[i].SetActive(false);
        }
        P2[a].SetActive(true);
    }
    public void NivelSelector(int a)
    {
        for (int i = 0; i < Nivel.Length; i++)
        {
            Nivel[i].SetActive(false);
        }
        Nivel[a].SetActive(true);
    }

    public void GuiSet(int a, int b) 
    {
        UI1.sprite = Guis[a];
        UI2.sprite = Guis[b];
    }
    // Start is called before the first frame update
    void Start()
    {
        manager = GameObject.FindGameObjectWithTag("info").GetComponent<Manag>();
        // Manag's character indices are used both for the prefab arrays and for the portrait
        // sprites, so each must fit both.
        P1S(manager.p1);
        P2S(manager.p2);
        username1 = manager.usr1;
        username2 = manager.usr2;
        GuiSet(manager.p1, manager.p2);
        NivelSelector(manager.nivel);
        WonGui.SetActive(false);
    }
}
