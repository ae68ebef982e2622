/*
 * Keeps the object's child count above objcount: on any frame when the count is at objcount or
 * below, it spawns one obj as a child here with rotation rot.
 */
using UnityEngine;

public class objrespawn : MonoBehaviour
{
    public GameObject obj;
    public int objcount;
    public Quaternion rot;
    void Start()
    {
        
    }

    void Update()
    {
        if (transform.childCount <= objcount)
        {
            Instantiate(obj, transform.position, rot, transform);
            
        }
    }
}
