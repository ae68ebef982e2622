/*
 * Works out the odds shown on screen. The base values are normal 20, rare 4 and item 40. Each
 * owned monster from index 41 to 60 moves 1 point from normal to item, and each owned monster from
 * 71 to 80 moves 0.4 from rare to item. The total stays 64, so owning all of them gives 0, 0 and
 * 64. Each value is rounded to one decimal.
 */
using UnityEngine;
using UnityEngine.UI;

public class percentageChange : MonoBehaviour
{
    setting setting;
    public Text[] percentage;
    float normal;
    float rare;
    float item;

    void OnEnable()
    {
        normal = 20;
        rare = 4;
        item = 40;
        setting = GameObject.Find("setting").GetComponent<setting>();

        for (int i = 41; i < 61; i++)
        {
            if (setting.ownMonster[i])
            {
                normal -= 1;
                item += 1;
            }
        }

        for (int k = 71; k < 81; k++)
        {
            if (setting.ownMonster[k])
            {
                rare -= 0.4f;
                item += 0.4f;
            }
        }

        percentage[0].text = Mathf.Round(normal * 10f) / 10f + "%";
        percentage[1].text = Mathf.Round(rare * 10f) / 10f + "%";
        percentage[2].text = Mathf.Round(item * 10f) / 10f + "%";
    }
}
