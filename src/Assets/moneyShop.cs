/*
 * Runs the coin shop screen: shows setting.money, grants coin packs and one-off upgrades, and
 * unlocks the purchase buttons again after a wait. Every purchase handler changes the shared
 * setting component and calls SavingGame.SaveGame at once. buying disables all BTs and starts a
 * ten-second timer in FixedUpdate, after which they are re-enabled and the owned upgrades in
 * nonBTs are switched off again. openGoldShop and cancel set android_backBT.backType to 2 and 0 as
 * the gold panel opens and closes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class moneyShop : MonoBehaviour
{
    public GameObject goldShop;

    public Button[] BTs;

    /// <summary>
    /// Index 0 buys X4type and index 1 buys item slots; each is disabled once that purchase is
    /// complete.
    /// </summary>
    public Button[] nonBTs;

    setting setting;

    public Text money;

    /// <summary>
    /// Seconds since the money label was refreshed; FixedUpdate refreshes it about every 2 seconds.
    /// </summary>
    float t;

    float t2;

    bool bought;

    android_backBT backBT;

    public GameObject loading;

    loading load;

    SavingGame save;

    public GameObject restore;

    void Start()
    {
        restore.SetActive(false);

        load = loading.GetComponent<loading>();
        setting = GameObject.Find("setting").GetComponent<setting>();
        backBT = GameObject.Find("setting").GetComponent<android_backBT>();

        money.text = "" + setting.money;

        save = GameObject.Find("Canvas").GetComponent<SavingGame>();

        if (setting.X4type)
        {
            nonBTs[0].interactable = false;
        }
        if(setting.openedItemBar == 3)
        {
            nonBTs[1].interactable = false;
        }
    }


    void FixedUpdate()
    {
        if (t < 2)
        {
            t += 1 * Time.deltaTime;
        }
        else
        {
            money.text = "" + setting.money;
            t = 0;
        }

        if (bought)
        {
            if (t2 < 10)
            {
                t2 += 1 * Time.deltaTime;
            }
            else
            {
                // After 10 seconds all BTs come back, then the checks for nonBTs are applied again
                // so owned upgrades stay disabled.
                for (int i = 0; i < BTs.Length; i++)
                {
                    BTs[i].interactable = true;
                }
                if (setting.X4type)
                {
                    nonBTs[0].interactable = false;
                }
                if (setting.openedItemBar == 3)
                {
                    nonBTs[1].interactable = false;
                }
                bought = false;
            }
        }
    }
    public void openGoldShop()
    {
        backBT.backType = 2;
        goldShop.SetActive(true);
        
    }
    public void S1000()
    {
        setting.money += 1000;
        save.SaveGame();
    }
    public void S5500()
    {
        setting.money += 5250;
        save.SaveGame();
    }

    public void S22000()
    {
        setting.money += 22000;
        save.SaveGame();
    }
    public void buying()
    {
        bought = true;
        for (int i = 0; i < BTs.Length; i++)
        {
            BTs[i].interactable = false;
        }
        t2 = 0;
    }
    public void S300()
    {
        
    }
    public void X4stage()
    {
        setting.X4type = true;
        nonBTs[0].interactable = false;
        save.SaveGame();
    }
    public void itemSlot()
    {
        // Caps openedItemBar at 3; once it is 3 the button is disabled, and any further call only
        // saves.
        if(setting.openedItemBar < 3)
        {
            setting.openedItemBar++;
        }

        if(setting.openedItemBar == 3)
        {
            nonBTs[1].interactable = false;
        }
        save.SaveGame();
    }
    public void cancel()
    {
        backBT.backType = 0;
        goldShop.SetActive(false);
    }

    public void back()
    {
        // The loading overlay is shown before the coroutine loads the mainPage scene.
        loading.SetActive(true);
        StartCoroutine(load.LoadScene("mainPage"));
    }
}
