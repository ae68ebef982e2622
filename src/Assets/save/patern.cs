/*
 * Waits 3.5 seconds and then turns on every child on each frame. Once no children are left, it
 * turns on a random one of the first four children of the monster object and destroys itself.
 */
using UnityEngine;

public class patern : MonoBehaviour
{
    public GameObject spawn;
    float t;
    void Start()
    {  
        // The integer Random.Range excludes 4, so it picks child 0, 1, 2 or 3.
        spawn = GameObject.Find("monster").transform.GetChild(Random.Range(0, 4)).gameObject;
        t = 3.5f;
    }

    void Update()
    {
        if (t >= 0)
        {
            t -= 1f * Time.deltaTime;
        }
        else
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(true);
            }
        }
       
        if (transform.childCount == 0)
        {
            spawn.SetActive(true);
            Destroy(transform.gameObject);
        }
    }
}
