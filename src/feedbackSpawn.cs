/*
 * Spawns a timed run of money, monsters and gifts along a row at a child spawn point, turning the
 * spawner 90 degrees after each row until a set number of rows is done. Update counts a timer
 * down, and on each expiry it picks one object from a roll against the stage rates, then steps the
 * spawn point along the row. OnEnable resets the counters, picks a random facing and stepping
 * direction, and puts the spawn point at the row's start. Awake must cache the ground, stage and
 * setting components first, because OnEnable reads them.
 */
using UnityEngine;

public class feedbackSpawn : MonoBehaviour
{
    public GameObject[] monster;
    public GameObject gift;
    public GameObject money;
    public GameObject over;
    public GameObject path;
    /// <summary>
    /// First child of this object; its local x marks the current slot in the row.
    /// </summary>
    GameObject spawnpoint;

    float t;
    public float SpaceTime;
    int expend;
    int changeSite;
    int resNum;
    int site;
    int reverse;

    bool pathOn;

    float spawnObj;
    ground GD;
    stageSetting ST;

    setting setting;

    // Use this for initialization
    void Awake()
    {
        GD = GameObject.Find("ground").GetComponent<ground>();
        ST = GameObject.Find("monster").GetComponent<stageSetting>();
        setting = GameObject.Find("setting").GetComponent<setting>();
        spawnpoint = transform.GetChild(0).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        t -= 1 * Time.deltaTime;
        if (t <= 0)
        {
            if (reverse == 0)
            {
                // spawnObj in [0,100) splits into three bands; e.g. monsterRate 30 and giftrate 10
                // give money below 30, a monster from 30 up to 90, and a gift at 90 or more.
                if (spawnObj < ST.monsterRate[GD.lv2])
                {
                    Instantiate(money, spawnpoint.transform.position, transform.rotation, transform.parent);
                }
                if(spawnObj >= ST.monsterRate[GD.lv2] && spawnObj < 100-ST.giftrate[GD.lv2])
                {
                    Instantiate(monster[GD.lv+1], spawnpoint.transform.position, transform.rotation, transform.parent);
                }
                if(spawnObj >= 100-ST.giftrate[GD.lv2])
                {
                    Instantiate(gift, spawnpoint.transform.position, transform.rotation, transform.parent);
                }
                // Steps half a unit left, so a row of GD.type spawns ends mirrored across the
                // start position set in OnEnable.
                spawnpoint.transform.localPosition = new Vector3(spawnpoint.transform.localPosition.x - 0.5f, 0, spawnpoint.transform.localPosition.z);
                spawnObj = Random.Range(0f, 100f);
            }
            else
            {
                if (spawnObj < ST.monsterRate[GD.lv2])
                {
                    Instantiate(money, spawnpoint.transform.position, transform.rotation, transform.parent);
                }
                if (spawnObj >= ST.monsterRate[GD.lv2] && spawnObj < 100 - ST.giftrate[GD.lv2])
                {
                    Instantiate(monster[GD.lv + 1], spawnpoint.transform.position, transform.rotation, transform.parent);
                }
                if (spawnObj >= 100 - ST.giftrate[GD.lv2])
                {
                    Instantiate(gift, spawnpoint.transform.position, transform.rotation, transform.parent);
                }
                spawnpoint.transform.localPosition = new Vector3(spawnpoint.transform.localPosition.x + 0.5f, 0, spawnpoint.transform.localPosition.z);
                spawnObj = Random.Range(0f, 100f);
            }

            t = SpaceTime;
            resNum -= 1;
        }
        // resNum reaches zero after GD.type spawns, which ends one row; changeSite counts the rows
        // left before the over object ends the run.
        if (resNum < 1)
        {
            changeSite -= 1;
            if (changeSite < 1)
            {
                Instantiate(over, spawnpoint.transform.position, transform.rotation, transform.parent);
                gameObject.SetActive(false);
            }
            resNum = GD.type;

            if (reverse == 0)
            {
                transform.eulerAngles = new Vector3(0, transform.eulerAngles.y+90, 0);
                spawnpoint.transform.localPosition = new Vector3((expend + 2) * 0.25f, 0, -3.2f - expend * 0.4f);
            }
            else
            {
                transform.eulerAngles = new Vector3(0, transform.eulerAngles.y - 90, 0);
                spawnpoint.transform.localPosition = new Vector3((expend + 2) * -0.25f, 0, -3.2f - expend * 0.4f);
            }

            // Zero makes the next Update spawn at once at the start of the new row.
            t = 0;
        }
        // The path marker is placed only once per enable, when the timer first falls to SpaceTime;
        // with the initial delay of four times SpaceTime, it appears after three intervals.
        if(pathOn == false && t <= SpaceTime && setting.path)
        {
            Instantiate(path, new Vector3(spawnpoint.transform.position.x, -1.5f, spawnpoint.transform.position.z), transform.rotation, transform.parent);
            pathOn = true;
        }

    }

    private void OnEnable()
    {
        pathOn = false;
        // The start x is (expend+2)*0.25, i.e. (GD.type-1)*0.25; for GD.type 5 it is 1.0 with z
        // -4.0, so the five spawns run 1.0, 0.5, 0, -0.5, -1.0.
        expend = GD.type-3;
        changeSite = ST.feeverChange[GD.lv2];
        resNum = GD.type;
        t = SpaceTime*4;
        site = Random.Range(0, 4);
        transform.eulerAngles = new Vector3(0, 90*site,0);
        reverse = Random.Range(0, 2);

        spawnObj = Random.Range(0f, 100f);

        if (reverse == 0)
        {
            spawnpoint.transform.localPosition = new Vector3((expend + 2) * 0.25f, 0, -3.2f - expend * 0.4f);
        }
        else
        {
            spawnpoint.transform.localPosition = new Vector3((expend + 2) * -0.25f, 0, -3.2f - expend * 0.4f);
        }

    }
}
