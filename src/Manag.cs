using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the menu choices; it survives scene loads so the level scene can read them.
/// </summary>
public class Manag : MonoBehaviour
{
    public int p1, p2, nivel;
    public string usr1, usr2;
    
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
          
    }
    /// <summary>
    /// Keeps this object alive when LVL1 loads.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public void Cargar(int a, int b, int c, string nam1, string nam2) 
    {
       p1 = a; p2 = b; nivel = c; usr1 = nam1; usr2 = nam2;
    }

    void ToMenu() 
    {
        SceneManager.LoadScene("MainMenu");
    }

}
