/*
 * Holds the player's settings and progress, such as language, money, items, farm, missions and
 * owned monsters, on one object that survives scene loads. In Awake it first checks for an object
 * already named setting. If this copy has firstTime set, this copy is destroyed; otherwise the one
 * found is destroyed. It then renames itself setting, which lets other scripts find it with
 * GameObject.Find.
 */
using System;
using UnityEngine;

public class setting : MonoBehaviour
{
    GameObject set;
    public bool firstTime;
    public DateTime firstDate;
    public DateTime clicktime;

    public int languageType;
    public bool X4type;
    public int difficultType;
    public int X2type;
    public int money;
    public int gift;
    public int[] maxCombo;
    public int[] maxLevel;
    public int monsterType;
    public bool AA;
    public bool Bloom;
    /// <summary>
    /// monsterSpawn2 reads this to decide whether to place path markers.
    /// </summary>
    public bool path;
    public float soundValue;
    public float musicValue;
    public int[] ItemNum;
    public int openedItemBar;
    public int[] bringItemType;
    public int openedFarmRanch;
    public int[] farmMonster;
    public int farmNum;
    public int[] missionState;
    public int[] coughtMonster;
    public int catchNum;
    public int monstertype;
    /// <summary>
    /// Indexed by monster number; percentageChange reads indices 41 to 60 and 71 to 80.
    /// </summary>
    public bool[] ownMonster;
    void Awake()
    {
     
        DontDestroyOnLoad(transform.gameObject);
        // The search runs before the rename below.
        if (GameObject.Find("setting"))
        {
            if (firstTime)
            {
                Destroy(transform.gameObject);
            }
            else
            {
                Destroy(GameObject.Find("setting"));
            }
        }
        transform.name = "setting";
       
        
    }
    void Update()
    {
        
    }
    
}
