/*
 * NewOK turns on the parent's child at index 1, if the parent has more than one child, and then
 * destroys this object.
 */
using UnityEngine;

public class newCubeUI : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
        
    }

    public void NewOK()
    {
        if (transform.parent.childCount > 1)
        {
            transform.parent.GetChild(1).gameObject.SetActive(true);
        }
        Destroy(transform.gameObject);
    }
}
