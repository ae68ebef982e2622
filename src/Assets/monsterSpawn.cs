/*
 * Drops one wave of items from this spawner and then passes control to another spawner. OnEnable
 * sets the wave size, lane range, bomb slot and first delay from stageSetting at the current
 * ground level, and turns on one spawn2 object. Each time the Update timer runs out, one item
 * drops in the current lane, or a bomb when resNum hits bombPos and ST.bombs has counted down. The
 * lane shifts at evenly spaced points. When the wave is spent, this spawner and the spawn2 pair
 * turn off and a spawner from spawn or spawn3 starts; GD.paternAppear ends the wave early without
 * starting another.
 */
using UnityEngine;

public class monsterSpawn : MonoBehaviour
{
    public GameObject[] spawn;

    public GameObject[] spawn2;

    public GameObject[] spawn3;

    public GameObject[] monster;

    public GameObject bomb;

    public GameObject path;

    public GameObject over;

    float t;

    /// <summary>
    /// Items left in the wave, counting down from monsterNum.
    /// </summary>
    int resNum;

    /// <summary>
    /// GD.type - 3; widens the lane range to the left.
    /// </summary>
    int expend;

    /// <summary>
    /// Current lane; each step is 0.5 units along X or Z.
    /// </summary>
    int resPos;

    /// <summary>
    /// Value of resNum at which a bomb may take an item's place.
    /// </summary>
    int bombPos;
    ground GD;

    stageSetting ST;

    setting setting;

    /// <summary>
    /// Lanes run along X when true, along Z otherwise.
    /// </summary>
    public bool X;

    bool pathOn;
    
    void Awake()
    {
        GD = GameObject.Find("ground").GetComponent<ground>();
        ST = GameObject.Find("monster").GetComponent<stageSetting>();
        setting = GameObject.Find("setting").GetComponent<setting>();
    }

    // Update is called once per frame
    void Update()
    {
        
        // While the ground is changing, this spawner switches itself off.
        if(GD.changing)
        {
            transform.gameObject.SetActive(false);
            return;
        }

        t -= 1 * Time.deltaTime;
        

        if(t <= 0)
        {
            for (int i = 1; i < ST.monsterChange[GD.lv2] + 1; i++)
            {
                // Lane shifts happen at monsterChange evenly spaced points: with monsterNum 12 and
                // monsterChange 2, at resNum 4 and 8.
                if (resNum == Mathf.RoundToInt(ST.monsterNum[GD.lv2] * i / (ST.monsterChange[GD.lv2] + 1)))
                {
                    // The sign of a random float moves one lane either way, and out-of-range moves
                    // are bounced by 2. With expend 0 the lanes are -1 to 1, so both -2 and 2
                    // become 0.
                    resPos += Mathf.RoundToInt(Mathf.Sign(Random.Range(-1f, 1f)));
                    if (resPos < -1 - expend)
                    {
                        resPos += 2;
                    }
                    if (resPos > 1)
                    {
                        resPos -= 2;
                    }
                }


            }

            // A bomb drops only when resNum matches bombPos and ST.bombs has reached 0. ST.bombs
            // then resets to bombSpace, and OnEnable lowers it by one per wave.
            if(resNum == bombPos && ST.bombs <= 0)
            {
                if (X)
                {
                    Instantiate(bomb, new Vector3(transform.position.x + resPos * 0.5f, transform.position.y, transform.position.z), transform.rotation, transform.parent);
                }
                else
                {
                    Instantiate(bomb, new Vector3(transform.position.x, transform.position.y, transform.position.z + resPos * 0.5f), transform.rotation, transform.parent);
                }
                ST.bombs = ST.bombSpace[GD.lv2];
            }
            else
            {
                if (X)
                {
                    Instantiate(monster[ST.monstertype], new Vector3(transform.position.x + resPos * 0.5f, transform.position.y, transform.position.z), transform.rotation, transform.parent);
                }
                else
                {
                    Instantiate(monster[ST.monstertype], new Vector3(transform.position.x, transform.position.y, transform.position.z + resPos * 0.5f), transform.rotation, transform.parent);
                }
            }
            

            if (!ST.coinMode)
            {
                t = ST.spaceTime[GD.lv2];
            }
            else
            {
                // Coin mode spaces items at 0.6 of the normal interval.
                t = ST.spaceTime[GD.lv2] * 0.6f;
            }
                

                resNum -= 1;
            
        }

        // Once per wave, a path marker is placed at y -1.5 in the current lane if setting.path is
        // on outside coin mode. The t check waits until the delay left is no longer than one item
        // interval.
        if(!pathOn && t <= ST.spaceTime[GD.lv2] && setting.path && !ST.coinMode)
        {
            if (X)
            {
                Instantiate(path, new Vector3(transform.position.x + resPos * 0.5f, -1.5f, transform.position.z), transform.rotation, transform.parent);
            }
            else
            {
                Instantiate(path, new Vector3(transform.position.x, -1.5f, transform.position.z + resPos * 0.5f), transform.rotation, transform.parent);
            }
            pathOn = true;
        }

        // Wave finished. The next spawner comes from spawn while ST.bombWalls stays above 0.
        // Otherwise it comes from spawn3, and bombWalls is refilled from bombWallSpace.
        if (resNum < 1)
        {
            transform.gameObject.SetActive(false);
            spawn2[0].SetActive(false);
            spawn2[1].SetActive(false);

            if (ST.bombWalls > 0)
            {
                spawn[Random.Range(0, spawn.Length)].SetActive(true);
            }
            else
            {
                spawn3[Random.Range(0, spawn.Length)].SetActive(true);
                ST.bombWalls = ST.bombWallSpace[GD.lv2 + 1];
            }
        }

        if (GD.paternAppear)
        {
            Instantiate(over, new Vector3(transform.position.x, 0, transform.position.z), transform.rotation, transform.parent);
            transform.gameObject.SetActive(false);
            spawn2[0].SetActive(false);
            spawn2[1].SetActive(false);
            GD.paternAppear = false;
        }

    }

    /// <summary>
    /// Runs on each activation, so ST.bombWalls and ST.bombs each drop by one per wave.
    /// </summary>
    private void OnEnable()
    {
        ST.bombWallMode = false;
        ST.bombWalls -= 1;
        ST.bombs -= 1;
        pathOn = false;

        if (!ST.coinMode)
        {
            // The first delay is spaceTime * paternTime, cut to a third in coin mode.
            t = ST.spaceTime[GD.lv2] * ST.paternTime[GD.lv2];
        }
        else
        {
            t = ST.spaceTime[GD.lv2] * ST.paternTime[GD.lv2] / 3;
        }
            spawn2[Random.Range(0, spawn.Length)].SetActive(true);
        
        
        

         resNum = ST.monsterNum[GD.lv2];

        expend = GD.type - 3;

        // Integer Random.Range excludes the top, so the start lane is -1 - expend up to 1.
        resPos = Random.Range(-1 - expend, 2);

        // Draws 0 to monsterNum inclusive; items drop while resNum runs from monsterNum down to 1,
        // so a draw of 0 gives a wave with no bomb.
        bombPos = Random.Range(0, ST.monsterNum[GD.lv2] + 1);
    }
}
