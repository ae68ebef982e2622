/*
 * Runs a bomb-wall wave. OnEnable sets bombWallMode, turns on one random spawn2 object and loads
 * the row count. Each time the timer expires, it places either a row of bombs with one lane left
 * open or a centre coin, and the two kinds take turns. When the rows run out, it switches itself
 * and both spawn2 objects off and starts a random spawn or spawn3 object, picked by the shared
 * bombWalls counter. A paternAppear signal from ground stops the wave early and places the over
 * object.
 */
using UnityEngine;

public class monsterSpawn4 : MonoBehaviour
{
    public GameObject[] spawn;
    public GameObject[] spawn2;
    public GameObject[] spawn3;
    public GameObject heart;
    public GameObject coin;
    public GameObject star;
    public GameObject bomb;
    public GameObject path;
    public GameObject over;

    float t;
    int coinStar;
    int resNum;
    int expend;
    /// <summary>
    /// resPos is the lane left open in the current bomb row.
    /// </summary>
    int resPos;
    ground GD;
    stageSetting ST;
    public bool X;

    /// <summary>
    /// Starts false on enable, so the first row is bombs; after that, bomb rows and coin rows take
    /// turns.
    /// </summary>
    bool middleItem;
    void Awake()
    {
        GD = GameObject.Find("ground").GetComponent<ground>();
        ST = GameObject.Find("monster").GetComponent<stageSetting>();
    }
    void Update()
    {
        if (GD.changing)
        {
            transform.gameObject.SetActive(false);
            return;
        }

        t -= 1f * Time.deltaTime;

        if (t <= 0)
        {
            
            // Draws the open lane from -1-expend..1; the maximum passed to Random.Range is
            // exclusive.
            resPos = Random.Range(-1 - expend, 2);
                

            if (X)
            {
                if (middleItem)
                {
                    Instantiate(coin, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation, transform.parent);
                    // When there is an extra lane, a second coin is placed at the same centre
                    // spot.
                    if(expend == 1)
                    {
                        Instantiate(coin, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation, transform.parent);

                    }

                }
                else
                {
                    // Covers every lane and skips only resPos: with expend 0 and resPos 0, bombs
                    // go to offsets -0.5 and +0.5.
                    for (int i = -1 - expend; i < 2; i++)
                    {
                        if (i == resPos)
                        {

                        }
                        else
                        {
                            Instantiate(bomb, new Vector3(transform.position.x + i * 0.5f, transform.position.y, transform.position.z), transform.rotation, transform.parent);

                        }
                    }
                }
               

            }
            else
            {
                if (middleItem)
                {
                    Instantiate(coin, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation, transform.parent);
                    if (expend == 1)
                    {
                        Instantiate(coin, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation, transform.parent);

                    }
                }
                else
                {
                    for (int i = -1 - expend; i < 2; i++)
                    {
                        if (i == resPos)
                        {

                        }
                        else
                        {
                            Instantiate(bomb, new Vector3(transform.position.x, transform.position.y, transform.position.z + i * 0.5f), transform.rotation, transform.parent);

                        }
                    }
                }
                  
            }

            if (middleItem)
            {
                middleItem = false;
            }
            else
            {
                middleItem = true;
            }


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

        // When the rows are used up, the next stage is chosen. While bombWalls is still above
        // zero, a random spawn object is started. Otherwise a spawn3 object is started and
        // bombWalls is reloaded from the next level's bombWallSpace entry.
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

        // paternAppear ends the wave at once and places the over object at y 0. The flag is
        // cleared here, so it acts only once.
        if (GD.paternAppear)
        {
            Instantiate(over, new Vector3(transform.position.x, 0, transform.position.z), transform.rotation, transform.parent);
           
            transform.gameObject.SetActive(false);
            spawn2[0].SetActive(false);
            spawn2[1].SetActive(false);
            GD.paternAppear = false;
            
        }
      

    }
    void OnEnable()
    {
        // bombWallMode makes monsterSpawn2 skip lane drift and bombs. Each wall also uses up one
        // count of bombWalls.
        ST.bombWallMode = true;
        ST.bombWalls -= 1;
        middleItem = false;
        if (!ST.coinMode)
        {
            // The first row waits paternTime spawn gaps; in coin mode it waits a third of that.
            t = ST.spaceTime[GD.lv2] * ST.paternTime[GD.lv2];
        }
        else
        {
            t = ST.spaceTime[GD.lv2] * ST.paternTime[GD.lv2] / 3;
        }
        
        spawn2[Random.Range(0, spawn.Length)].SetActive(true);
        resNum = ST.bombWallNum[GD.lv2];

        expend = GD.type - 3;
        resPos = Random.Range(-1 - expend, 2);
    }
}
