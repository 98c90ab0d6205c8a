/*
 * Scrolls this object's main texture horizontally, moving the offset by a tenth of scrollSpeed
 * each second.
 */
using UnityEngine;

public class Background : MonoBehaviour
{

    public float scrollSpeed = 0.5f;
    private float offset;
    private Material mat;

    void Start()
    {
        mat = GetComponent<Renderer>().material;
    }

    void Update()
    {
        offset += (Time.deltaTime * scrollSpeed) / 10f;
        mat.SetTextureOffset("_MainTex", new Vector2(offset, 0));
    }
}
