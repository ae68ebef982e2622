using UnityEngine;

public class ColorFlash : MonoBehaviour
{
    Material mt;
    // Use this for initialization
    void Awake()
    {
        mt = transform.GetComponent<Renderer>().material;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        mt.mainTextureOffset += new Vector2(0f, 0.02f);
    }

    private void OnEnable()
    {
        // Each enable restarts the scroll at 0.22, and FixedUpdate adds 0.02 every step.
        mt.mainTextureOffset = new Vector2(0f, 0.22f);
    }
}
