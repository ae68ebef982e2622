/*
 * Both Start and Update are empty, so the component has no effect.
 */
using UnityEngine;

public class moveIn2 : MonoBehaviour
{
    void Start()
    {
        
    }
    void Update()
    {
       

    }
    
}
