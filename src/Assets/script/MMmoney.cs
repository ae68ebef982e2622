/*
 * Coin generator for one farm monster. Start credits coins for the real time elapsed since
 * setting.clicktime, FixedUpdate adds one coin per interval up to a cap and shows the marker at
 * child 1, and collectMoney flies a copy of that marker to a screen point that pays the pile into
 * setting.money.
 */
using UnityEngine;

public class MMmoney : MonoBehaviour
{
    float t;
    public int money;
    bool Money;
    public bool haveMoney;
    setting setting;
    moneyShop coins;
    int maxMoney = 10;
    float produceMoneyTime = 60f;
    System.DateTime time;
    menuAI AI;
    bool moneyMove;
    GameObject coin2;
    // Use this for initialization
    void Start()
    {
        setting = GameObject.Find("setting").GetComponent<setting>();
        coins = GameObject.Find("Canvas/mainPage/money").GetComponent<moneyShop>();
        AI = transform.GetComponent<menuAI>();

        // The range 71 to 118 and the multiples of 5 from 5 to 40 never overlap, so at most one
        // boost applies: a cap of 20 and one coin per 30 s.
        if(setting.farmMonster[AI.Num] > 70 && setting.farmMonster[AI.Num] < 119)    //一星 LV2
        {
            maxMoney *= 2;
            produceMoneyTime /= 2f;
        }
        if(setting.farmMonster[AI.Num] == 5 || setting.farmMonster[AI.Num] == 10 || setting.farmMonster[AI.Num] == 15 || setting.farmMonster[AI.Num] == 20 || setting.farmMonster[AI.Num] == 25 || setting.farmMonster[AI.Num] == 30 || setting.farmMonster[AI.Num] == 35 || setting.farmMonster[AI.Num] == 40)  //毛球
        {
            maxMoney *= 2;
            produceMoneyTime /= 2f;
        }
        
        // Offline coins are the whole intervals elapsed, capped: 185 s at 60 s per coin gives 3,
        // while 1000 s gives 16, which is cut to 10.
        if(Mathf.FloorToInt((float)(System.DateTime.Now - setting.clicktime).TotalSeconds / produceMoneyTime) < maxMoney)
        {
            money = Mathf.FloorToInt((float)(System.DateTime.Now - setting.clicktime).TotalSeconds / produceMoneyTime);
        }
        else
        {
            money = maxMoney;
        }

        if(money > 0 && !haveMoney)
        {
            transform.GetChild(1).gameObject.SetActive(true);
            haveMoney = true;
        }
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (money < maxMoney)
        {
            t += 1f * Time.deltaTime;
        }
        if (t >= produceMoneyTime)
        {
            money++;
            t = 0f;
        }

        if(money > 0 && !haveMoney && !moneyMove)
        {
            transform.GetChild(1).gameObject.SetActive(true);
            haveMoney = true;
        }

        
        if(moneyMove)
        {
            coin2.transform.position = Vector3.Lerp(coin2.transform.position, new Vector3(-5.7f, 7.4f, 3f), 0.12f);
            // The threshold sits below the target y of 7.4 because the 12 % per-step Lerp only
            // approaches the target.
            if(coin2.transform.position.y > 7.3f)
            {
                // money is zeroed only on arrival, so coins produced during the flight are paid
                // out too.
                setting.money += money;
                coins.money.text = "" + setting.money;
                money = 0;
                moneyMove = false;
                Destroy(coin2);
            }
        }
    }

    public void collectMoney()
    {
        if(haveMoney)
        {
            Instantiate(transform.GetChild(1).gameObject, transform.GetChild(1).position, transform.GetChild(1).rotation, transform);
            // The clone is appended last, so index 2 refers to it only when the object had exactly
            // two children before.
            coin2 = transform.GetChild(2).gameObject;
            moneyMove = true;
            transform.GetChild(1).gameObject.SetActive(false);
            haveMoney = false;
            AI.clicked();
        }
    }
}
