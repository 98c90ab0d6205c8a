using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Button target that leaves the current scene.
/// </summary>
public class TOMENU : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void ToMenu()
    {
        // The scene must be named "MainMenu" and included in the build settings.
        SceneManager.LoadScene("MainMenu");
        
    }




}
