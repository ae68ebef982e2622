/*
 * One script covers several roles, chosen by its flags and by mainPage's farm mode. As a spawned
 * list button (instance), it disables itself when its monster already occupies an opened farm
 * slot. Its BT places the chosen monster either into farm slot setting.farmNum or as
 * setting.monstertype, then returns to the earlier screen. defaltFarm and defalt rebuild those
 * displays from saved setting values. NewCube appends a hidden new-monster card under this object.
 * All lookups go by scene object names and child indices.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class chooseUI : MonoBehaviour
{
    /// <summary>
    /// When inStage is true, Start skips the menu-scene lookups and leaves monsterUI, farmerUI,
    /// mainPage, menuMonsters, mp and bt unset.
    /// </summary>
    public bool instance;
    public bool inStage;
    mainPage mp;
    setting setting;
    public GameObject monstersUI;
    public int monsterType;
    public GameObject[] monsters;

    UnityEngine.UI.Button bt;
    GameObject chooseMonsterUI;
    GameObject difficultyUI;
    GameObject monsterUI;
    GameObject farmerUI;
    GameObject mainPage;
    menuAI skin;
    Transform menuMonsters;
    // Start is called before the first frame update
    void Start()
    {
        chooseMonsterUI = GameObject.Find("MonsterUI/choosMonster");
        if (!inStage) {
            monsterUI = GameObject.Find("MonsterUI").transform.GetChild(1).gameObject;
            farmerUI = GameObject.Find("MonsterUI").transform.GetChild(0).gameObject;
            mainPage = GameObject.Find("Canvas").transform.GetChild(0).gameObject;
            menuMonsters = GameObject.Find("menuGround/monsters").transform;
            mp = GameObject.Find("Canvas").GetComponent<mainPage>();
            bt = GetComponent<UnityEngine.UI.Button>();
        }
        difficultyUI = GameObject.Find("Canvas").transform.GetChild(1).gameObject;
        setting = GameObject.Find("setting").GetComponent<setting>();

        if (instance && mp.farm ) {
            for (int i = 0; i < setting.openedFarmRanch; i++) {
                if(setting.farmMonster[i] == monsterType) {
                    bt.interactable = false;
                }
            }
        }
    }

    private void OnEnable() {
        // Unity calls OnEnable before Start, so this method fetches its own references. It
        // re-enables the button each time the list is shown, then disables it if the type is in
        // any opened farm slot. For example, farmMonster {3, -1} with openedFarmRanch 2 disables
        // the button for type 3.
        if (instance) {
            setting = GameObject.Find("setting").GetComponent<setting>();
            mp = GameObject.Find("Canvas").GetComponent<mainPage>();
            bt = GetComponent<UnityEngine.UI.Button>();

            bt.interactable = true;
            if (mp.farm) {
                for (int i = 0; i < setting.openedFarmRanch; i++) {
                    if (setting.farmMonster[i] == monsterType) {
                        bt.interactable = false;
                    }
                }
            }
        }
    }

    public void BT() {
        if (mp.farm) {
            // A farm slot's first child stays, and any second child is the previously placed
            // monster, which is replaced here.
            if (farmerUI.transform.GetChild(setting.farmNum).childCount > 1) {
                Destroy(farmerUI.transform.GetChild(setting.farmNum).GetChild(1).gameObject);
            }
            //最大11f 3f 12f
            Instantiate(monsters[monsterType], new Vector3(-5.7f + setting.farmNum % 3 * 0.7f , 7.42f - Mathf.FloorToInt(setting.farmNum / 3) * 0.69f, -1f - Mathf.FloorToInt(setting.farmNum / 3) * 0.4f), Quaternion.Euler(new Vector3(0, 210, 0)), farmerUI.transform.GetChild(setting.farmNum));
            setting.farmMonster[setting.farmNum] = monsterType;
            //回到魔農莊UI
            chooseMonsterUI.SetActive(false);
            mainPage.transform.parent.GetChild(4).gameObject.SetActive(true);//魔農莊ui
            mainPage.SetActive(true);//主頁面ui
            farmerUI.SetActive(true);
            chooseMonsterUI.transform.GetChild(0).GetChild(8).gameObject.SetActive(false);//大頭照
            // Runs after farmMonster is updated, so changeSkin on the matching menu monster sees
            // the new choice.
            skin = menuMonsters.GetChild(setting.farmNum).GetComponent<menuAI>();
            menuMonsters.GetChild(setting.farmNum).gameObject.SetActive(true);//魔農莊怪獸
            skin.changeSkin();
        }
        else {
            // monsterUI keeps two fixed children, so a third child is the earlier monster model.
            if (monsterUI.transform.childCount > 2) {
                Destroy(monsterUI.transform.GetChild(2).gameObject);
            }
            Instantiate(monsters[monsterType], new Vector3(-5f, 5.38f, -2.2f), Quaternion.Euler(new Vector3(0, 210, 0)), monsterUI.transform);
            setting.monstertype = monsterType;
            //回到選難度介面
            chooseMonsterUI.SetActive(false);
            difficultyUI.SetActive(true);
            monsterUI.SetActive(true);
        }
    }
    /// <summary>
    /// Rebuilds the model for every opened farm slot not marked -1, using the same grid formula as
    /// BT.
    /// </summary>
    public void defaltFarm() {
        for (int i = 0; i < setting.openedFarmRanch; i++) {
            if(setting.farmMonster[i] != -1) {
                if (farmerUI.transform.GetChild(i).childCount > 1) {
                    Destroy(farmerUI.transform.GetChild(i).GetChild(1).gameObject);
                }
                Instantiate(monsters[setting.farmMonster[i]], new Vector3(-5.7f + i % 3 * 0.7f, 7.42f - Mathf.FloorToInt(i / 3) * 0.69f, -1f - Mathf.FloorToInt(i / 3) * 0.4f), Quaternion.Euler(new Vector3(0, 210, 0)), farmerUI.transform.GetChild(i));
            }
        }
    }
    /// <summary>
    /// Shows the saved setting.monstertype, replacing any model already present.
    /// </summary>
    public void defalt() {
        if (monsterUI.transform.childCount > 2) {
            Destroy(monsterUI.transform.GetChild(2).gameObject);
        }
        Instantiate(monsters[setting.monstertype], new Vector3(-5f, 5.38f, -2.2f), Quaternion.Euler(new Vector3(0, 210, 0)), monsterUI.transform);
    }

    /// <summary>
    /// The card is appended last, the monster model goes under the card's child 0, and the card is
    /// then hidden. feedbackObj calls this when it catches a monster not yet owned.
    /// </summary>
    public void NewCube(int Type) {
        Instantiate(monstersUI, new Vector3(-4f, .5f, -4.12f), Quaternion.Euler (new Vector3(40, 45, 0)), transform);
        Instantiate(monsters[Type], new Vector3(-5.35f, 1f, -3.98f), Quaternion.Euler(new Vector3(0, 180, 0)), transform.GetChild(transform.childCount - 1).GetChild(0));
        transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);
    }
}
