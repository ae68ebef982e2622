/*
 * Checks, when a mission entry starts, whether its goal is met, and pays out its reward when its
 * button is pressed. Start reads progress kept on the shared setting component: best levels, best
 * combos, catch counts, owned monsters and first play time. For the goal picked by missionType it
 * writes 2 into setting.missionState and enables the button. reward then grants a monster or
 * money, opens follow-up missions, marks this one 3, hides the entry and saves through SavingGame.
 */
using UnityEngine;
using UnityEngine.UI;

public class missionReward : MonoBehaviour
{
    /// <summary>
    /// Index of this entry in setting.missionState; reward also compares it with 253.
    /// </summary>
    public int missionNum;

    /// <summary>
    /// Selects the goal Start checks: 1–3 best level, 4–6 best combo, 7 catch counts, 8 hours since
    /// setting.firstDate; any other value sets nothing.
    /// </summary>
    public int missionType;       

    public int askLevel;

    public int askCombo;

    /// <summary>
    /// Catches needed of each monster listed in askMonster when missionType is 7.
    /// </summary>
    public int askCatch;

    /// <summary>
    /// Monster indexes into setting.coughtMonster and setting.ownMonster; Start handles lengths 1
    /// and 2 only.
    /// </summary>
    public int[] askMonster;

    /// <summary>
    /// Progress labels, one per entry of askMonster.
    /// </summary>
    public Text[] caughtNum;

    /// <summary>
    /// Models that get the locked material on all their children while the matching monster is not
    /// owned.
    /// </summary>
    public GameObject[] askMonsters;

    /// <summary>
    /// When true, reward grants monsterType instead of money, and types 7 and 8 lock this entry's
    /// own model while its state is 1.
    /// </summary>
    public bool ismonster;

    public Material locked;

    public int monsterType;

    public int money;

    /// <summary>
    /// When true, reward sets missionState[openedMission] to 1.
    /// </summary>
    public bool openMission;

    public int openedMission;

    setting setting;

    SavingGame save;

    Button bt;
    void Start()
    {
        setting = GameObject.Find("setting").GetComponent<setting>();
        save = GameObject.Find("Canvas").GetComponent<SavingGame>();
        bt = transform.GetComponent<Button>();

        // The comparisons are strict: with askLevel 10, a best level of 10 does not qualify and 11
        // does.
        if (missionType == 1 && setting.maxLevel[0] > askLevel)
        {
            setting.missionState[missionNum] = 2;
            bt.interactable = true;
        }
        if (missionType == 2 && setting.maxLevel[1] > askLevel)
        {
            setting.missionState[missionNum] = 2;
            bt.interactable = true;
        }
        if (missionType == 3 && setting.maxLevel[2] > askLevel)
        {
            setting.missionState[missionNum] = 2;
            bt.interactable = true;
        }


        // Types 4–6 use the same strict test against the best combo at index 0, 1 or 2.
        if (missionType == 4 && setting.maxCombo[0] > askCombo)
        {
            setting.missionState[missionNum] = 2;
            bt.interactable = true;
        }
        if (missionType == 5 && setting.maxCombo[1] > askCombo)
        {
            setting.missionState[missionNum] = 2;
            bt.interactable = true;
        }
        if (missionType == 6 && setting.maxCombo[2] > askCombo)
        {
            setting.missionState[missionNum] = 2;
            bt.interactable = true;
        }
        if (missionType == 7)
        {
            if (askMonster.Length == 1)
            {
                // The label is clamped so it never shows more than the goal: with askCatch 5 and 7
                // caught it reads 5/5.
                if (setting.coughtMonster[askMonster[0]] > askCatch)
                {
                    caughtNum[0].text = askCatch + "/" + askCatch;
                }
                else
                {
                    caughtNum[0].text = setting.coughtMonster[askMonster[0]] + "/" + askCatch;
                }

                // Completion uses >=, so exactly askCatch catches completes the mission while the
                // label shows the real count.
                if (setting.coughtMonster[askMonster[0]] >= askCatch)
                {
                    setting.missionState[missionNum] = 2;
                    bt.interactable = true;
                }

                if (!setting.ownMonster[askMonster[0]])
                {
                    for (int i = 0; i < askMonsters[0].transform.childCount; i++)
                    {
                        askMonsters[0].transform.GetChild(i).GetComponent<MeshRenderer>().material = locked;
                    }
                }
            }
            // With two monsters, both must reach askCatch before the mission completes; each label
            // is clamped separately.
            if (askMonster.Length == 2)
            {
                if (setting.coughtMonster[askMonster[0]] > askCatch)
                {
                    caughtNum[0].text = askCatch + "/" + askCatch;
                }
                else
                {
                    caughtNum[0].text = setting.coughtMonster[askMonster[0]] + "/" + askCatch;
                }

                if (setting.coughtMonster[askMonster[1]] > askCatch)
                {
                    caughtNum[1].text = askCatch + "/" + askCatch;
                }
                else
                {
                    caughtNum[1].text = setting.coughtMonster[askMonster[1]] + "/" + askCatch;
                }

                if (setting.coughtMonster[askMonster[0]] >= askCatch && setting.coughtMonster[askMonster[1]] >= askCatch)
                {
                    setting.missionState[missionNum] = 2;
                    bt.interactable = true;
                }

                if (!setting.ownMonster[askMonster[0]])
                {
                    for (int i = 0; i < askMonsters[0].transform.childCount; i++)
                    {
                        askMonsters[0].transform.GetChild(i).GetComponent<MeshRenderer>().material = locked;
                    }
                }
                if (!setting.ownMonster[askMonster[1]])
                {
                    for (int i = 0; i < askMonsters[1].transform.childCount; i++)
                    {
                        askMonsters[1].transform.GetChild(i).GetComponent<MeshRenderer>().material = locked;
                    }
                }
            }
            // Only while the mission is still at state 1 is this entry's own reward model, its
            // first child, drawn with the locked material and its Animator removed.
            if (ismonster && setting.missionState[missionNum] == 1)
            {
                for (int i = 0; i < transform.GetChild(0).childCount; i++)
                {
                    transform.GetChild(0).GetChild(i).GetComponent<MeshRenderer>().material = locked;
                    
                    Destroy(transform.GetChild(0).GetComponent<Animator>());
                }
                
            }
        }
        if (missionType == 8)
        {
            // More than 20 hours between setting.firstDate and the local clock completes the
            // mission; a first date 21 hours ago counts.
            if ((System.DateTime.Now - setting.firstDate).TotalHours > 20)
            {
                setting.missionState[missionNum] = 2;
                bt.interactable = true;
            }

            if(setting.missionState[missionNum] == 1)
            {
                for (int i = 0; i < transform.GetChild(0).childCount; i++)
                {
                    transform.GetChild(0).GetChild(i).GetComponent<MeshRenderer>().material = locked;

                    Destroy(transform.GetChild(0).GetComponent<Animator>());
                }
            }
        }
    }

    /// <summary>
    /// Button handler: grants the reward, advances mission states, hides the panel two levels up
    /// and saves.
    /// </summary>
    public void reward()
    {
        if (ismonster)
        {
            setting.ownMonster[monsterType] = true;
        }
        else
        {
            setting.money += money;
        }

        if (openMission)
        {
            setting.missionState[openedMission] = 1;
        }
        // Mission 253 also opens mission 254.
        if(missionNum == 253)
        {
            setting.missionState[254] = 1;
        }
        // Set after the openings above, so this entry ends at 3 even if openedMission equals
        // missionNum.
        setting.missionState[missionNum] = 3;

        transform.parent.parent.gameObject.SetActive(false);
        bt.interactable = false;

        // save is looked up again here instead of using the reference taken in Start.
        save = GameObject.Find("Canvas").GetComponent<SavingGame>();
        save.SaveGame();
    }
}
