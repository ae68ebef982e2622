/*
 * Runs the main menu. It opens and closes panels, records the open panel in the back-button
 * handler's backType, launches other scenes through the loading overlay, and manages the farm.
 * Every handler reads setting, backBT or load, which Start fills in, so Start must run before any
 * handler. Leaving the item-bar setup puts carried items back into the inventory. Ranch expansion
 * spends money, unlocks the next ranch button and saves the game.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class mainPage : MonoBehaviour {
    public GameObject chooseUI, MonsterUI, mainPageUI, readyBarUI, toolBarUI, X4UI;
    public Text money, expendFarmMoney;
    public Button X4stage;
    public Button[] ranchBT;
    public GameObject farmUI, farmUI2, expendFarmUI, expendFarmBT;
    public Text totalMonster, catchedMonster;

    setting setting;
    public GameObject[] itemBar;
    Items itemScript;
    MMmoney collectMoney;
    Button BT;
    /// <summary>
    /// Count of true entries in setting.ownMonster, filled once in Start.
    /// </summary>
    int catchedNum;
    GameObject monsters;
    android_backBT backBT;
    AudioSource sound;
    public AudioClip collectSound;
    float soundVolume;
    /// <summary>
    /// True while the farm view is open; openFarmUI sets it and ReadyBar clears it.
    /// </summary>
    public bool farm;
    public GameObject loading;
    loading load;
    SavingGame save;
    bool clicked;


    void Start() {
        load = loading.GetComponent<loading>();

        sound = GetComponent<AudioSource>();
        soundVolume = sound.volume;

        // backBT and setting are two components on the same object named setting.
        backBT = GameObject.Find("setting").GetComponent<android_backBT>();
        setting = GameObject.Find("setting").GetComponent<setting>();
        save = GameObject.Find("Canvas").GetComponent<SavingGame>();

        //道具欄
        for(int i = 0; i < setting.openedItemBar; i++) {
            // Only the first openedItemBar slots become clickable, so itemBar needs at least that
            // many entries.
            BT = itemBar[i].GetComponent<Button>();
            BT.interactable = true;
        }

        //X4關門
        if(setting.X4type) {
            // The X4 stage button is only ever enabled here, never disabled.
            X4stage.interactable = true;
        }

        //怪獸圖鑑
        totalMonster.text = "" + (setting.ownMonster.Length - 35);//扣掉golden
        // The count covers every entry of ownMonster, the 35 left out of the total included.
        for(int i = 0; i < setting.ownMonster.Length; i++) {
            if(setting.ownMonster[i]) {
                catchedNum++;
            }
        }
        catchedMonster.text = "" + catchedNum;

        // Each child of monsters must carry an MMmoney component, which reseiveMoney reads.
        monsters = GameObject.Find("monsters");
    }

    void Update() {
        
    }

    /// <summary>
    /// Shop, collect and mission share one pattern. The coroutine is started on the overlay's
    /// loading component, not on this object, so it keeps running after this menu is deactivated.
    /// </summary>
    public void Shop() {
        loading.SetActive(true);
        load.StartCoroutine(load.LoadScene("shop"));
        MonsterUI.SetActive(false);
        gameObject.SetActive(false);
    }

    public void collect() {
        loading.SetActive(true);
        load.StartCoroutine(load.LoadScene("collect"));
        MonsterUI.SetActive(false);
        gameObject.SetActive(false);
    }

    public void mission() {
        loading.SetActive(true);
        load.StartCoroutine(load.LoadScene("mission"));
        MonsterUI.SetActive(false);
        gameObject.SetActive(false);
    }

    public void toolBar() {
        // backType values used here: 0 main page, 1 tool bar, 3 ready bar, 5 monster choice, 6
        // farm, 7 expansion dialog, 8 farmer choice, 9 X4 panel.
        backBT.backType = 1;
        toolBarUI.SetActive(true);
    }

    /// <summary>
    /// Repeats the unlock steps from Start, so slots or the X4 stage unlocked since then become
    /// usable.
    /// </summary>
    public void ReadyBar() {
        backBT.backType = 3;
        //道具欄
        for(int i = 0; i < setting.openedItemBar; i++) {
            BT = itemBar[i].GetComponent<Button>();
            BT.interactable = true;
        }
        //X4關門
        if(setting.X4type) {
            X4stage.interactable = true;
        }
        readyBarUI.SetActive(true);
        MonsterUI.SetActive(true);
        mainPageUI.SetActive(false);
        farm = false;
    }

    public void chooseMonsterUI() {
        backBT.backType = 5;
        chooseUI.SetActive(true);
        MonsterUI.SetActive(false);
        readyBarUI.SetActive(false);
        // Monster choice shows child 7 of the choose panel's first child; chooseFarmerUI shows
        // child 8 instead.
        chooseUI.transform.GetChild(0).GetChild(7).gameObject.SetActive(true);
    }

    public void chooseFarmerUI() {
        backBT.backType = 8;
        chooseUI.SetActive(true);
        farmUI.SetActive(false);
        farmUI2.SetActive(false);
        mainPageUI.SetActive(false);
        chooseUI.transform.GetChild(0).GetChild(8).gameObject.SetActive(true);
    }

    /// <summary>
    /// The stage launchers write difficultType and X2type into setting before loading: X3 gives 0
    /// and 3, X3hard 1 and 3, X4 2 and 4, each with its own scene.
    /// </summary>
    public void X3() {
        setting.difficultType = 0;
        setting.X2type = 3;
        loading.SetActive(true);
        load.StartCoroutine(load.LoadScene("stage"));
        MonsterUI.SetActive(false);
        gameObject.SetActive(false);
    }

    public void X3hard() {
        setting.difficultType = 1;
        setting.X2type = 3;
        loading.SetActive(true);
        load.StartCoroutine(load.LoadScene("stage 1"));
        MonsterUI.SetActive(false);
        gameObject.SetActive(false);
    }

    public void X4() {
        setting.difficultType = 2;
        setting.X2type = 4;
        loading.SetActive(true);
        load.StartCoroutine(load.LoadScene("stage 2"));
        MonsterUI.SetActive(false);
        gameObject.SetActive(false);
    }

    public void cancel() {
        backBT.backType = 0;
        mainPageUI.SetActive(true);
        MonsterUI.SetActive(false);
        readyBarUI.SetActive(false);
        // For each open slot that holds an item object, the item's ItemNum count rises by one, the
        // slot's bringItemType resets to -1 and the object is destroyed.
        for(int i = 0; i < setting.openedItemBar; i++) {
            if(itemBar[i].transform.childCount > 0) {
                itemScript = itemBar[i].transform.GetChild(0).GetComponent<Items>();
                setting.ItemNum[itemScript.itemType]++;
                setting.bringItemType[i] = -1;
                Destroy(itemBar[i].transform.GetChild(0).gameObject);
            }
        }
    }

    public void reseiveMoney() {
        // A first farm slot of -1 skips collection entirely.
        if(setting.farmMonster[0] != -1)
            for(int i = 0; i < monsters.transform.childCount; i++) {
                collectMoney = monsters.transform.GetChild(i).GetComponent<MMmoney>();
                if(collectMoney.haveMoney) {
                    // clicktime is updated only when at least one monster had money.
                    setting.clicktime = DateTime.Now;
                    // The collect sound never overlaps itself; its volume is the player's sound
                    // setting times the source's original volume.
                    if(!sound.isPlaying) {
                        sound.volume = setting.soundValue * soundVolume;
                        sound.PlayOneShot(collectSound);
                    }
                    collectMoney.collectMoney();
                }
            }
    }

    public void openFarmUI() {
        backBT.backType = 6;
        // Disables buttons from index 8 down to openedFarmRanch; with 4 ranches open, buttons 8 to
        // 4 are disabled and 0 to 3 are left as they were.
        for(int i = 8; i > setting.openedFarmRanch - 1; i--) {
            ranchBT[i].interactable = false;
        }
        mainPageUI.transform.GetChild(0).gameObject.SetActive(false);
        farmUI.SetActive(true);
        farmUI2.SetActive(true);
        // Ranch indices run 0 to 8, so once nine are open the expand button is hidden.
        if(setting.openedFarmRanch > 8) {
            expendFarmBT.SetActive(false);
        }
        else {
            expendFarmBT.SetActive(true);
            // The button sits on a 3-column grid at the next ranch's slot: openedFarmRanch 4 gives
            // column 1 and row 1, so the position is (-4.8, 6.6, -1.3).
            expendFarmBT.transform.position = new Vector3(-5.5f + (setting.openedFarmRanch % 3) * 0.7f, 7.3f + (setting.openedFarmRanch / 3) * -0.7f,
                -0.9f + (setting.openedFarmRanch / 3) * -0.4f);
        }
        farm = true;
    }
    public void closeFarmUI() {
        backBT.backType = 0;
        farmUI.SetActive(false);
        farmUI2.SetActive(false);
        mainPageUI.transform.GetChild(0).gameObject.SetActive(true);
    }

    public void openExpendFarmUI() {
        backBT.backType = 7;
        expendFarmUI.SetActive(true);
        // The cost doubles with each ranch: 100 times 2 to the power (openedFarmRanch - 1), so 3
        // open ranches cost 400.
        expendFarmMoney.text = "" + (100f * Mathf.Pow(2, setting.openedFarmRanch - 1));
        if(setting.money < (100f * Mathf.Pow(2, setting.openedFarmRanch - 1))) {
            // ranchBT[9] is enabled only when the balance covers that cost.
            ranchBT[9].interactable = false;
        }
        else {
            ranchBT[9].interactable = true;
        }
    } 
    public void expendFarm() {
        // The price is computed from the count before the increment, so it matches what
        // openExpendFarmUI displayed, floored to an int.
        setting.money -= Mathf.FloorToInt(100f * Mathf.Pow(2, setting.openedFarmRanch - 1));
        money.text = "" + setting.money;
        // The pre-increment count is the index of the new ranch: with 3 open, button 3 unlocks and
        // the count becomes 4.
        ranchBT[setting.openedFarmRanch].interactable = true;
        setting.openedFarmRanch++;
        // Moves the expand button to the following slot, using the updated count.
        expendFarmBT.transform.position = new Vector3(-5.5f + (setting.openedFarmRanch % 3) * 0.7f, 7.3f + (setting.openedFarmRanch / 3) * -0.7f,
                -0.9f + (setting.openedFarmRanch / 3) * -0.4f);
        if(setting.openedFarmRanch > 8) {
            expendFarmBT.SetActive(false);
        }
        backBT.backType = 6;
        expendFarmUI.SetActive(false);
        // Saving comes after the balance and count change, so both are included.
        save.SaveGame();
    }
    public void closeExpendFarmUI() {
        backBT.backType = 6;
        expendFarmUI.SetActive(false);
    }

    /// <summary>
    /// Restores the farm panels that chooseFarmerUI hid and hides the farmer choice child again.
    /// </summary>
    public void closeChooseFarmerUI() {
        backBT.backType = 6;
        chooseUI.SetActive(false);
        farmUI.SetActive(true);
        farmUI2.SetActive(true);
        mainPageUI.SetActive(true);
        chooseUI.transform.GetChild(0).GetChild(8).gameObject.SetActive(false);
    }

    public void openX4UI() {
        backBT.backType = 9;
        X4UI.SetActive(true);
    }

    public void closeX4UI() {
        // Returns the back-button state to the ready bar.
        backBT.backType = 3;
        X4UI.SetActive(false);
    }
}   
