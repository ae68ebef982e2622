using UnityEngine;

public class TEMP : MonoBehaviour
{
    public Vector3 pos;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Reset to pos every frame, overriding any other movement.
        transform.position = pos;
    }
}
