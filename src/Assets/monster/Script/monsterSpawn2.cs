/*
 * Runs one timed wave of spawns on an X or Z line of lanes. OnEnable sets the spawn count, the
 * first lane, the first delay and which spawn becomes a bomb. Update counts the timer down, spawns
 * a monster or that one bomb in the current lane, and resets the timer from per-level tables in
 * stageSetting. The lane drifts at evenly spaced points in the wave. It can also place one path
 * marker ahead of the first spawn, and it stops once the count reaches zero.
 */
using UnityEngine;

public class monsterSpawn2 : MonoBehaviour
{
    public GameObject[] spawn;
    public GameObject monster;
    public GameObject bomb;
    public GameObject path;
    float t;
    public GameObject parent;
    int resNum;
    int expend;
    int pos;
    int bombPos;
    ground GD;
    stageSetting ST;
    setting setting;

    /// <summary>
    /// True offsets lanes along x, false along z; each lane step is 0.5 units.
    /// </summary>
    public bool X;

    bool active;
    bool pathOn;

    void Awake()
    {
        GD = GameObject.Find("ground").GetComponent<ground>();
        ST = GameObject.Find("monster").GetComponent<stageSetting>();
        setting = GameObject.Find("setting").GetComponent<setting>();
    }
    void Update()
    {
        // The spawner switches itself off while ground is changing; enabling it again reruns
        // OnEnable and restarts the wave.
        if (GD.changing)
        {
            transform.gameObject.SetActive(false);
            return;
        }

        if (active)
        {
            t -= 1f * Time.deltaTime;

            if (t <= 0)
            {
                if (!ST.bombWallMode)
                {
                    // The lane shifts when the remaining count hits one of energyChange evenly
                    // spaced points, so energyNum 10 with energyChange 1 shifts once, when resNum
                    // reaches 5.
                    for (int i = 1; i < ST.energyChange[GD.lv2] + 1; i++)
                    {
                        if (resNum == Mathf.RoundToInt(ST.energyNum[GD.lv2] * i / (ST.energyChange[GD.lv2] + 1)))
                        {
                            pos += Random.Range(-1, 2);
                            // Keeps pos within -1-expend..1 by bouncing it back two lanes: with
                            // expend 0, pos -1 plus a step of -1 gives -2, which becomes 0.
                            if (pos < -1 - expend)
                            {
                                pos += 2;
                            }
                            if (pos > 1)
                            {
                                pos -= 2;
                            }
                        }
                    }
                }

               

                // The bomb replaces a monster only at the drawn bombPos, only once the shared bomb
                // counter has run down to zero or below, and never in bomb-wall mode; placing it
                // reloads the counter from bombSpace.
                if (resNum == bombPos && ST.bombs <= 0 && !ST.bombWallMode)
                {
                    if (X)
                    {
                        Instantiate(bomb, new Vector3(transform.position.x + pos * 0.5f, transform.position.y, transform.position.z), transform.rotation, transform.parent);
                    }
                    else
                    {
                        Instantiate(bomb, new Vector3(transform.position.x, transform.position.y, transform.position.z + pos * 0.5f), transform.rotation, transform.parent);
                    }
                    ST.bombs = ST.bombSpace[GD.lv2];
                }
                else
                {
                    if (X)
                    {
                        Instantiate(monster, new Vector3(transform.position.x + pos * 0.5f, transform.position.y, transform.position.z), transform.rotation, transform.parent);
                    }
                    else
                    {
                        Instantiate(monster, new Vector3(transform.position.x, transform.position.y, transform.position.z + pos * 0.5f), transform.rotation, transform.parent);
                    }
                }

                // Coin mode cuts the gap between spawns to 60 percent.
                if (!ST.coinMode)
                {
                    t = ST.spaceTime[GD.lv2];
                }
                else
                {
                    t = ST.spaceTime[GD.lv2] * 0.6f;
                }

                resNum -= 1;
            }

            // Places the path marker at y -1.5 in the current lane once per wave, as soon as the
            // timer is within one spawn gap. With spaceTime 1 and paternTime 3, t starts at 2.7
            // and the marker appears 1 second before the first spawn.
            if (!pathOn && t <= ST.spaceTime[GD.lv2] && setting.path && !ST.coinMode)
            {
                if (X)
                {
                    Instantiate(path, new Vector3(transform.position.x + pos * 0.5f, -1.5f, transform.position.z), transform.rotation, transform.parent);
                }
                else
                {
                    Instantiate(path, new Vector3(transform.position.x, -1.5f, transform.position.z + pos * 0.5f), transform.rotation, transform.parent);
                }
                pathOn = true;
            }

            // After the last spawn the wave goes idle until the object is enabled again.
            if (resNum < 1)
            {
                active = false;
            }
        }
        
    }
    void OnEnable()
    {
        active = true;
        pathOn = false;
        // expend adds lanes on the negative side: a type of 3 gives lanes -1..1, and 4 gives
        // -2..1.
        expend = GD.type - 3;
        // The integer Random.Range excludes its maximum, so the first lane is at most 1.
        pos = Random.Range(-1 - expend, 2);
        
        if (!ST.coinMode)
        {
            // The first delay is paternTime spawn gaps less 0.3 s. In coin mode it is a third of
            // that less 0.1 s.
            t = ST.spaceTime[GD.lv2] * ST.paternTime[GD.lv2] - 0.3f;
        }
        else
        {
            t = ST.spaceTime[GD.lv2] * ST.paternTime[GD.lv2] / 3 - 0.1f;
        }
        

        resNum = ST.energyNum[GD.lv2];

        // The exclusive maximum gives bombPos a value from 0 to energyNum.
        bombPos = Random.Range(0, ST.energyNum[GD.lv2]+1);
        // Each wave lowers the shared counter by one. The bomb check in Update sees the new value,
        // so the counter decides which waves may carry a bomb.
        ST.bombs -= 1;
    }
}
