/*
 * Runs the gift-opening reward: openGift rolls and grants a prize at once, and FixedUpdate then
 * plays the reveal animation for it. openGift picks a band from a 0-99 roll and then makes a
 * second roll inside that band. It updates the shared setting (owned monsters, item counts or
 * money), sets the localized caption, and saves. FixedUpdate reads the same change and itemChange
 * values to spawn a matching model under spwanPos, so the two band tables must stay in step. The
 * open flag links the two methods and is cleared once the light has shrunk away.
 */
using UnityEngine;
using UnityEngine.UI;

public class giftOpen : MonoBehaviour
{
    public GameObject[] monsters;
    public GameObject[] items;

    public Font font;

    public Text giftText;

    public Transform spwanPos;
    public GameObject giftLight;

    /// <summary>
    /// Animation clock, raised at 24 units per second up to 60 while the gift opens.
    /// </summary>
    float t;

    setting setting;

    /// <summary>
    /// Set by openGift and cleared by FixedUpdate once the reveal ends.
    /// </summary>
    bool open;
    /// <summary>
    /// Roll in [0,100) that chooses the prize band; openGift may rewrite it to 40.
    /// </summary>
    int change;
    int monsterChange;
    int itemChange;
    /// <summary>
    /// Keeps the prize model and caption from being spawned more than once per opening.
    /// </summary>
    bool itemAppear;

    SavingGame save;

    // Use this for initialization
    void Start()
    {
        setting = GameObject.Find("setting").GetComponent<setting>();
        save = GameObject.Find("Canvas").GetComponent<SavingGame>();
 
        // Language 0 keeps the Text's own font; every other language switches to the assigned
        // font.
        if(setting.languageType == 0)
        {
            giftText.fontStyle = FontStyle.Normal;
        }else
        {
            giftText.fontStyle = FontStyle.Normal;
            giftText.font = font;
        }
    }

    /// <summary>
    /// Runs once per physics step, so the per-step scale changes of 5 and 3 depend on the fixed
    /// timestep.
    /// </summary>
    void FixedUpdate()
    {
        if(open)
        {
            // Reaching 60 at 24 per second takes 2.5 seconds; during the last 10 units, about 0.4
            // seconds, the light grows by 5 on each step.
            if(t < 60)
            {
                t += 24f * Time.deltaTime;

                if(t >= 50)
                {
                    giftLight.transform.localScale = new Vector3(giftLight.transform.localScale.x + 5, giftLight.transform.localScale.y + 5, giftLight.transform.localScale.z + 5);

                }

            }
            else
            {
                // Once the build-up ends, each step shrinks the light by 3 until its x scale is no
                // longer positive, and then everything resets for the next opening.
                if(giftLight.transform.localScale.x > 0)
                {
                    if (!itemAppear)
                    {
                        // These bands repeat openGift's tests on change and itemChange so the
                        // model shown matches the prize granted; a duplicate monster was rewritten
                        // to 40, so an item model appears here.
                        if(change < 24)
                        {
                            // monsterChange comes from openGift and indexes monsters directly, so
                            // the array must reach index 79.
                            Instantiate(monsters[monsterChange], new Vector3(240, 400, -80), Quaternion.Euler(new Vector3(20, -135, 20)), spwanPos);

                        }
                        if (change >= 24 && change < 24 + 40)
                        {
                            if(itemChange < 50)
                            {
                                Instantiate(items[0], new Vector3(240, 450, -80), Quaternion.identity, spwanPos);
                            }
                            if(itemChange >= 50 && itemChange < 70)
                            {
                                Instantiate(items[1], new Vector3(240, 450, -80), Quaternion.identity, spwanPos);

                            }
                            if (itemChange >= 70 && itemChange < 90)
                            {
                                Instantiate(items[3], new Vector3(240, 450, -80), Quaternion.identity, spwanPos);

                            }
                            if (itemChange >= 90)
                            {
                                Instantiate(items[5], new Vector3(240, 450, -80), Quaternion.identity, spwanPos);

                            }
                            // Shrinks the first child of spwanPos to 0.6 scale.
                            spwanPos.GetChild(0).localScale = new Vector3(0.6f, 0.6f, 0.6f);

                        }
                        if(change >= 24 + 40 && change < 24 + 40 + 8)
                        {
                            if(itemChange < 40)
                            {
                                Instantiate(items[2], new Vector3(240, 450, -80), Quaternion.identity, spwanPos);
                            }
                            if (itemChange >= 40 && itemChange < 80)
                            {
                                Instantiate(items[4], new Vector3(240, 450, -80), Quaternion.identity, spwanPos);
                            }
                            if(itemChange >= 80)
                            {
                                Instantiate(items[6], new Vector3(240, 450, -80), Quaternion.identity, spwanPos);

                            }
                            spwanPos.GetChild(0).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                        }
                        // Every coin prize uses items[7], whatever the amount.
                        if(change >= 24 + 40 + 8)
                        {
                            Instantiate(items[7], new Vector3(240, 450, -80), Quaternion.identity, spwanPos);
                            spwanPos.GetChild(0).localScale = new Vector3(0.6f, 0.6f, 0.6f);
                        }
                        // Shows the caption's parent panel, which holds the text openGift set.
                        giftText.transform.parent.gameObject.SetActive(true);

                        itemAppear = true;
                    }

                    giftLight.transform.localScale = new Vector3(giftLight.transform.localScale.x - 3, giftLight.transform.localScale.y - 3, giftLight.transform.localScale.z - 3);
                    // Hides this object's first child while the light fades out.
                    transform.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    // Sets the scale to exactly zero, since steps of 3 can carry it below zero.
                    giftLight.transform.localScale = Vector3.zero;
                    t = 0;
                    open = false;
                    itemAppear = false;
                }
            }
        }


    }

    /// <summary>
    /// Rolls and grants one prize, sets giftText in the current language and saves; the FixedUpdate
    /// animation then reveals the prize.
    /// </summary>
    public void openGift()
    {
        open = true;


        // Bands by change: 0-19 a common monster, 20-23 a rare one, 24-63 an item, 64-71 an EX
        // item, 72-99 coins.
        change = Random.Range(0, 100);
        if (change < 20)
        {
            // Random.Range with ints excludes the upper bound, so this picks 41 to 60.
            monsterChange = Random.Range(41, 61);
            if (setting.ownMonster[monsterChange] == true)
            {
                // An owned monster is not granted again; because the later ifs test change again,
                // 40 sends the gift into the item band, e.g. a roll of 7 for an owned monster
                // yields an item.
                change = 40;
            }
            else
            {
                // languageType 0 to 3 each pick one caption; any other value leaves the previous
                // text in place.
                if (setting.languageType == 0)
                {
                    giftText.text = "New Cubiture";
                }
                if (setting.languageType == 1)
                {   
                    giftText.text = "新的小小塊物";
                }
                if (setting.languageType == 2)
                {
                    giftText.text = "新的小小块物";
                }
                if(setting.languageType == 3)
                {
                    giftText.text = "新しい CUBITURE";
                }
                // Marks the monster as owned in the shared setting, so later rolls for it fall
                // back to items.
                setting.ownMonster[monsterChange] = true;
            }

        }
        if (change >= 20 && change < 24)
        {
            // Picks 71 to 79.
            monsterChange = Random.Range(71, 80);
            if (setting.ownMonster[monsterChange] == true)
            {
                change = 40;
            }
            else
            {
                if (setting.languageType == 0)
                {
                    giftText.text = "New Rare Cubiture";

                }
                if (setting.languageType == 1)
                {
                    giftText.text = "新的稀有小小塊物";

                }
                if (setting.languageType == 2)
                {
                    giftText.text = "新的稀有小小块物";

                }
                if (setting.languageType == 3)
                {
                    giftText.text = "新しい レアCUBITURE";
                }
                setting.ownMonster[monsterChange] = true;
            }
        }
        if (change >= 24 && change < 24 + 40)
        {
            // Item odds: 50% ItemNum[0], 20% ItemNum[1], 20% ItemNum[3], 10% ItemNum[5].
            itemChange = Random.Range(0, 100);
            if(itemChange < 50)
            {
                setting.ItemNum[0] += 1;

                if (setting.languageType == 0)
                {
                    giftText.text = "Heart";

                }
                if (setting.languageType == 1)
                {
                    giftText.text = "愛心";

                }
                if (setting.languageType == 2)
                {
                    giftText.text = "爱心";

                }
                if (setting.languageType == 3)
                {
                    giftText.text = "ハート";

                }
            }

            if (itemChange >= 50 && itemChange < 70)
            {
                setting.ItemNum[1] += 1;

                if (setting.languageType == 0)
                {
                    giftText.text = "Coin Doubler";

                }
                if (setting.languageType == 1)
                {
                    giftText.text = "金幣倍增器";

                }
                if (setting.languageType == 2)
                {
                    giftText.text = "金币倍增器";

                }
                if (setting.languageType == 3)
                {
                    giftText.text = "コイン増加器";

                }
            }

            if (itemChange >= 70 && itemChange < 90)
            {
                setting.ItemNum[3] += 1;

                if (setting.languageType == 0)
                {
                    giftText.text = "Time Locker";

                }
                if (setting.languageType == 1)
                {
                    giftText.text = "時間暫緩器";

                }
                if (setting.languageType == 2)
                {
                    giftText.text = "时间暂缓器";

                }
                if (setting.languageType == 3)
                {
                    giftText.text = "タイムロッカー";

                }


            }

            if (itemChange >= 90)
            {
                setting.ItemNum[5] += 1;

                if (setting.languageType == 0)
                {
                    giftText.text = "Cubiture Candy";

                }
                if (setting.languageType == 1)
                {
                    giftText.text = "小塊物糖果";

                }
                if (setting.languageType == 2)
                {
                    giftText.text = "小块物糖果";

                }
                if (setting.languageType == 3)
                {
                    giftText.text = "CUBITURE キャンディー";

                }
            }
        }

        if (change >= 24 + 40 && change < 24 + 40 + 8)
        {
            // EX item odds: 40% ItemNum[2], 40% ItemNum[4], 20% ItemNum[6].
            itemChange = Random.Range(0, 100);
            if (itemChange < 40)
            {
                setting.ItemNum[2] += 1;

                if (setting.languageType == 0)
                {
                    giftText.text = "Coin Doubler EX";

                }
                if (setting.languageType == 1)
                {
                    giftText.text = "金幣倍增器 EX";

                }
                if (setting.languageType == 2)
                {
                    giftText.text = "金币倍增器 EX";

                }
                if (setting.languageType == 3)
                {
                    giftText.text = "コイン増加器 EX";

                }
            }

            if (itemChange >= 40 && itemChange < 80)
            {
                setting.ItemNum[4] += 1;

                if (setting.languageType == 0)
                {
                    giftText.text = "Time Locker EX";

                }
                if (setting.languageType == 1)
                {
                    giftText.text = "時間暫緩器 EX";

                }
                if (setting.languageType == 2)
                {
                    giftText.text = "时间暂缓器 EX";

                }
                if (setting.languageType == 3)
                {
                    giftText.text = "タイムロッカー EX";

                }
            }

            if (itemChange >= 80)
            {
                setting.ItemNum[6] += 1;
                if (setting.languageType == 0)
                {
                    giftText.text = "Cubiture Candy EX";

                }
                if (setting.languageType == 1)
                {
                    giftText.text = "小塊物糖果 EX";

                }
                if (setting.languageType == 2)
                {
                    giftText.text = "小块物糖果 EX";

                }
                if (setting.languageType == 3)
                {
                    giftText.text = "CUBITURE キャンディー EX";

                }
            }
        }
        if (change >= 24 + 40 + 8)
        {
            // Coin amounts by chance: 10 at 50%, 30 at 36%, 100 at 10%, 300 at 3%, 1000 at 1%.
            itemChange = Random.Range(0, 100);
            if(itemChange < 50)
            {
                setting.money += 10;

                if (setting.languageType == 0)
                {
                    giftText.text = 10 + " coins";

                }
                if (setting.languageType == 1)
                {
                    giftText.text = 10 + " 金幣";

                }
                if (setting.languageType == 2)
                {
                    giftText.text = 10 + " 金币";

                }
                if (setting.languageType == 3)
                {
                    giftText.text = 10 + " コイン";

                }
            }
            else if (itemChange >= 50 && itemChange < 86)
            {
                setting.money += 30;

                if (setting.languageType == 0)
                {
                    giftText.text = 30 + " coins";

                }
                if (setting.languageType == 1)
                {
                    giftText.text = 30 + " 金幣";

                }
                if (setting.languageType == 2)
                {
                    giftText.text = 30 + " 金币";

                }
                if (setting.languageType == 3)
                {
                    giftText.text = 30 + " コイン";

                }
            }
            else if (itemChange >= 86 && itemChange < 96)
            {
                setting.money += 100;
                if (setting.languageType == 0)
                {
                    giftText.text = 100 + " coins";

                }
                if (setting.languageType == 1)
                {
                    giftText.text = 100 + " 金幣";

                }
                if (setting.languageType == 2)
                {
                    giftText.text = 100 + " 金币";

                }
                if (setting.languageType == 3)
                {
                    giftText.text = 100 + " コイン";

                }
            }
            else if (itemChange >= 96 && itemChange < 99)
            {
                setting.money += 300;
                if (setting.languageType == 0)
                {
                    giftText.text = 300 + " coins";

                }
                if (setting.languageType == 1)
                {
                    giftText.text = 300 + " 金幣";

                }
                if (setting.languageType == 2)
                {
                    giftText.text = 300 + " 金币";

                }
                if (setting.languageType == 3)
                {
                    giftText.text = 300 + " コイン";

                }
            }
            else if (itemChange >= 99)
            {
                setting.money += 1000;
                if (setting.languageType == 0)
                {
                    giftText.text = 1000 + " coins";

                }
                if (setting.languageType == 1)
                {
                    giftText.text = 1000 + " 金幣";

                }
                if (setting.languageType == 2)
                {
                    giftText.text = 1000 + " 金币";

                }
                if (setting.languageType == 3)
                {
                    giftText.text = 1000 + " コイン";

                }
            }
        }


        // Saves right after granting, before the reveal animation plays.
        save.SaveGame();

    }

}
