using UnityEngine;

/// <summary>
/// Has no behavior; attaching it does nothing.
/// </summary>
public class db_cone : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
