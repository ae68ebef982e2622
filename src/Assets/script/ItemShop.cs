/*
 * Shop row for one item type. It shows how many the player owns, sells one for cost coins from
 * setting.money, saves after each buy, and keeps the buy button enabled only while the balance
 * covers the cost.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemShop : MonoBehaviour
{
    public int itemType, cost;
    setting setting;
    moneyShop money;
    SavingGame save;
    Button buyBT;
    Text ownedNum;
    /// <summary>
    /// BTchanged records that Update last disabled the button, so interactable is written only when
    /// affordability flips.
    /// </summary>
    bool BTchanged, started;
    // Use this for initialization
    void Start()
    {
        setting = GameObject.Find("setting").GetComponent<setting>();
        money = GameObject.Find("Canvas/money").GetComponent<moneyShop>();
        save = GameObject.Find("Canvas").GetComponent<SavingGame>();
        buyBT = transform.GetChild(1).GetChild(0).GetComponent<Button>();
        ownedNum = transform.GetChild(2).GetComponent<Text>();

        ownedNum.text = "" + setting.ItemNum[itemType];

        if(setting.money < cost)
        {
            buyBT.interactable = false;
        }
        started = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(setting.money < cost)
        {
            if(!BTchanged)
            { 
                buyBT.interactable = false;
                BTchanged = true;
            }
        }
        else
        {
            if (BTchanged)
            {
                buyBT.interactable = true;
                BTchanged = false;
            }
        }
        
    }

    public void buyItem()
    {
        setting.money -= cost;
        setting.ItemNum[itemType]++;
        ownedNum.text = "" + setting.ItemNum[itemType];
        money.money.text = "" + setting.money;
        save.SaveGame();

        if (setting.money < cost)
        {
            buyBT.interactable = false;
        }
        else
        {
            buyBT.interactable = true;
        }
    }

    /// <summary>
    /// OnEnable also fires before Start on the first activation, when setting and ownedNum are
    /// still null; started limits the refresh to later reopenings.
    /// </summary>
    private void OnEnable()
    {
        if(started)
            ownedNum.text = "" + setting.ItemNum[itemType];
    }
}
