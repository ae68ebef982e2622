/*
 * Copies the shared setting component to PlayerPrefs and back. Awake finds the object named
 * "setting" and overwrites its fields from the save only the first time that instance is seen in a
 * run. Later SavingGame instances in other scenes compare against the same static reference and
 * skip loading, so changing scenes keeps the in-memory values. Since Unity runs Awake before
 * OnEnable, each SavingGame that becomes enabled loads if needed and then saves the current state
 * at once. Arrays are stored as comma-joined strings and booleans as 0 or 1.
 */
using System;
using UnityEngine;

public class SavingGame : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every SavingGame. A new setting object, as made for a new run,
    /// differs from it and triggers one more load.
    /// </summary>
    static setting loadedSetting;
    setting setting;

    void Awake()
    {
        setting = GameObject.Find("setting").GetComponent<setting>();
        //每次執行只讀一次存檔 換場景不會蓋掉現在的資料
        if (loadedSetting != setting)
        {
            loadedSetting = setting;
            LoadGame();
        }
    }

    void OnEnable()
    {
        SaveGame();
    }

    public void SaveGame()
    {
        PlayerPrefs.SetInt("firstTime", setting.firstTime ? 1 : 0);
        // The DateTime is stored as its Ticks in a string because ticks are a 64-bit long and
        // PlayerPrefs has no long setter.
        PlayerPrefs.SetString("firstDate", setting.firstDate.Ticks.ToString());
        PlayerPrefs.SetString("clicktime", setting.clicktime.Ticks.ToString());
        PlayerPrefs.SetInt("languageType", setting.languageType);
        PlayerPrefs.SetInt("X4type", setting.X4type ? 1 : 0);
        PlayerPrefs.SetInt("difficultType", setting.difficultType);
        PlayerPrefs.SetInt("X2type", setting.X2type);
        PlayerPrefs.SetInt("money", setting.money);
        PlayerPrefs.SetInt("gift", setting.gift);
        PlayerPrefs.SetString("maxCombo", string.Join(",", setting.maxCombo));
        PlayerPrefs.SetString("maxLevel", string.Join(",", setting.maxLevel));
        PlayerPrefs.SetInt("path", setting.path ? 1 : 0);
        PlayerPrefs.SetFloat("soundValue", setting.soundValue);
        PlayerPrefs.SetFloat("musicValue", setting.musicValue);
        PlayerPrefs.SetString("ItemNum", string.Join(",", setting.ItemNum));
        PlayerPrefs.SetInt("openedItemBar", setting.openedItemBar);
        PlayerPrefs.SetString("bringItemType", string.Join(",", setting.bringItemType));
        PlayerPrefs.SetInt("openedFarmRanch", setting.openedFarmRanch);
        PlayerPrefs.SetString("farmMonster", string.Join(",", setting.farmMonster));
        PlayerPrefs.SetInt("farmNum", setting.farmNum);
        PlayerPrefs.SetString("missionState", string.Join(",", setting.missionState));
        PlayerPrefs.SetString("coughtMonster", string.Join(",", setting.coughtMonster));
        PlayerPrefs.SetInt("catchNum", setting.catchNum);
        PlayerPrefs.SetInt("monstertype", setting.monstertype);
        PlayerPrefs.SetString("ownMonster", string.Join(",", Array.ConvertAll(setting.ownMonster, own => own ? 1 : 0)));
        PlayerPrefs.Save();
    }

    void LoadGame()
    {
        //沒有存檔時保留場景的設定
        if (!PlayerPrefs.HasKey("firstTime"))
        {
            return;
        }
        setting.firstTime = PlayerPrefs.GetInt("firstTime") == 1;
        setting.firstDate = new DateTime(long.Parse(PlayerPrefs.GetString("firstDate")));
        setting.clicktime = new DateTime(long.Parse(PlayerPrefs.GetString("clicktime")));
        setting.languageType = PlayerPrefs.GetInt("languageType");
        setting.X4type = PlayerPrefs.GetInt("X4type") == 1;
        setting.difficultType = PlayerPrefs.GetInt("difficultType");
        setting.X2type = PlayerPrefs.GetInt("X2type");
        setting.money = PlayerPrefs.GetInt("money");
        setting.gift = PlayerPrefs.GetInt("gift");
        setting.maxCombo = LoadInts("maxCombo");
        setting.maxLevel = LoadInts("maxLevel");
        setting.path = PlayerPrefs.GetInt("path") == 1;
        setting.soundValue = PlayerPrefs.GetFloat("soundValue");
        setting.musicValue = PlayerPrefs.GetFloat("musicValue");
        setting.ItemNum = LoadInts("ItemNum");
        setting.openedItemBar = PlayerPrefs.GetInt("openedItemBar");
        setting.bringItemType = LoadInts("bringItemType");
        setting.openedFarmRanch = PlayerPrefs.GetInt("openedFarmRanch");
        setting.farmMonster = LoadInts("farmMonster");
        setting.farmNum = PlayerPrefs.GetInt("farmNum");
        setting.missionState = LoadInts("missionState");
        setting.coughtMonster = LoadInts("coughtMonster");
        setting.catchNum = PlayerPrefs.GetInt("catchNum");
        setting.monstertype = PlayerPrefs.GetInt("monstertype");
        setting.ownMonster = Array.ConvertAll(LoadInts("ownMonster"), own => own == 1);
    }

    int[] LoadInts(string key)
    {
        string saved = PlayerPrefs.GetString(key);
        // Needed because joining an empty array saves "", and "".Split(',') gives one empty string
        // that int.Parse would reject. For example, "0,3,-1" loads as {0, 3, -1}.
        if (saved == "")
        {
            return new int[0];
        }
        return Array.ConvertAll(saved.Split(','), int.Parse);
    }
}
