/*
 * Builds the grid of owned monsters the player can choose from. Start collects the owned indices
 * from setting.ownMonster into monsterTypes and sizes the list content to the row count. It then
 * spawns a chooseBT button under the list content for each owned monster, with that monster's
 * model as the button's child. Each button's chooseUI gets the monster type, so clicking it
 * selects that monster. cansel hides this screen and brings back the difficulty screen.
 */
using System.Collections.Generic;
using UnityEngine;

public class chooseMonsterUI : MonoBehaviour
{
    setting setting;
    public GameObject chooseBT;
    chooseUI chooseBTui;
    public GameObject[] monsters;
    GameObject difficultyUI;
    Transform parent;
    int monsterNum;
    /// <summary>
    /// Compacted list of owned monster indices, filled in Start. It must be at least as long as the
    /// number of owned monsters.
    /// </summary>
    public int[] monsterTypes;
    android_backBT backBT;
    // Start is called before the first frame update
    void Start()
    {
        backBT = GameObject.Find("setting").GetComponent<android_backBT>();
        difficultyUI = GameObject.Find("Canvas").transform.GetChild(1).gameObject;
        setting = GameObject.Find("setting").GetComponent<setting>();

        // For example, ownMonster = {true, false, true} gives monsterTypes[0] = 0, monsterTypes[1]
        // = 2 and monsterNum = 2.
        for (int i = 0; i < setting.ownMonster.Length; i++) {
            if (setting.ownMonster[i]) {
                monsterTypes[monsterNum] = i;
                monsterNum++;
            }
        }
        //List 的高度配合館藏怪獸數量改變
        transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2 (0, 80 + Mathf.FloorToInt(monsterNum / 4) * 65);
        // Four columns: i % 4 picks x as -6, -5.35, -4.7 or -4.05, a step of 0.65. Row i / 4
        // lowers y by 0.55 and moves z by -0.35 per row. For example, i = 5 is column 1 at x
        // -5.35, y 7.85 and z -0.35.
        for (int i = 0; i < monsterNum; i++) {
            if (i % 4 == 0) {
                //-6f 要改變館藏怪獸照片的位置 update:多了物件要移動
                Instantiate(chooseBT, new Vector3 (-6f, 8.4f - Mathf.FloorToInt(i / 4) * 0.55f, Mathf.FloorToInt(i / 4) * -0.35f), transform.rotation, transform.GetChild(0).GetChild(2).GetChild(0));
                // GetChild(i) finds the button just spawned only while the list content starts
                // with no other children.
                parent = transform.GetChild(0).GetChild(2).GetChild(0).GetChild(i);
                chooseBTui = parent.GetComponent<chooseUI>();
                chooseBTui.monsterType = monsterTypes[i];
                // The model sits 0.3 further along -z than its button, is turned 210 degrees about
                // y and is parented to the button.
                Instantiate(monsters[monsterTypes[i]], new Vector3(-6f, 8.4f - Mathf.FloorToInt(i / 4) * 0.55f, -0.3f + Mathf.FloorToInt(i / 4) * -0.35f), Quaternion.Euler(new Vector3(0, 210, 0)), parent);
            }
            if (i % 4 == 1) {
                Instantiate(chooseBT, new Vector3(-5.35f, 8.4f - Mathf.FloorToInt(i / 4) * 0.55f, Mathf.FloorToInt(i / 4) * -0.35f), transform.rotation, transform.GetChild(0).GetChild(2).GetChild(0));
                parent = transform.GetChild(0).GetChild(2).GetChild(0).GetChild(i);
                chooseBTui = parent.GetComponent<chooseUI>();
                chooseBTui.monsterType = monsterTypes[i];
                Instantiate(monsters[monsterTypes[i]], new Vector3(-5.35f, 8.4f - Mathf.FloorToInt(i / 4) * 0.55f, -0.3f + Mathf.FloorToInt(i / 4) * -0.35f), Quaternion.Euler(new Vector3(0, 210, 0)), parent);
            }
            if (i % 4 == 2) {
                Instantiate(chooseBT, new Vector3(-4.7f, 8.4f - Mathf.FloorToInt(i / 4) * 0.55f, Mathf.FloorToInt(i / 4) * -0.35f), transform.rotation, transform.GetChild(0).GetChild(2).GetChild(0));
                parent = transform.GetChild(0).GetChild(2).GetChild(0).GetChild(i);
                chooseBTui = parent.GetComponent<chooseUI>();
                chooseBTui.monsterType = monsterTypes[i];
                Instantiate(monsters[monsterTypes[i]], new Vector3(-4.7f, 8.4f - Mathf.FloorToInt(i / 4) * 0.55f, -0.3f + Mathf.FloorToInt(i / 4) * -0.35f), Quaternion.Euler(new Vector3(0, 210, 0)), parent);
            }
            if (i % 4 == 3) {
                Instantiate(chooseBT, new Vector3(-4.05f, 8.4f - Mathf.FloorToInt(i / 4) * 0.55f, Mathf.FloorToInt(i / 4) * -0.35f), transform.rotation, transform.GetChild(0).GetChild(2).GetChild(0));
                parent = transform.GetChild(0).GetChild(2).GetChild(0).GetChild(i);
                chooseBTui = parent.GetComponent<chooseUI>();
                chooseBTui.monsterType = monsterTypes[i];
                Instantiate(monsters[monsterTypes[i]], new Vector3(-4.05f, 8.4f - Mathf.FloorToInt(i / 4) * 0.55f, -0.3f + Mathf.FloorToInt(i / 4) * -0.35f), Quaternion.Euler(new Vector3(0, 210, 0)), parent);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void cansel() {
        // Restores the back-button state to 3, the value chooseItem.cancel also uses.
        backBT.backType = 3;
        difficultyUI.SetActive(true);
        transform.parent.GetChild(1).gameObject.SetActive(true);
        gameObject.SetActive(false);
        transform.GetChild(0).GetChild(7).gameObject.SetActive(false);
    }
}
