/*
 * Spawns a monster every t seconds at a random offset in x and z, parented two levels up. The
 * value of t set in the inspector is kept in maxt as the interval, and each enable doubles the
 * first wait.
 */
using UnityEngine;

public class monsterSpawn3 : MonoBehaviour
{
    public GameObject monster;
    public float t;
    float maxt;
    int expend;
    ground GD;

    void Awake()
    {
        maxt = t;
        GD = GameObject.Find("ground").GetComponent<ground>();
    }
    void Update()
    {
        t -= 1f * Time.deltaTime;

        if (t <= 0)
        {
            Instantiate(monster, new Vector3(transform.position.x + Random.Range(-1 - expend, 2) * 0.5f, transform.position.y, transform.position.z + Random.Range(-1 - expend, 2) * 0.5f), transform.rotation, transform.parent.parent);
            t = maxt;
        }
    }
    void OnEnable()
    {
        t = maxt * 2;
        expend = GD.type - 3;
    }
}
