/*
 * Lets the player fill one of several numbered carry slots from a popup bar of item buttons. An
 * openItemBar method opens the bar and stores the slot index on the first sibling's chooseItem. It
 * also refreshes every sibling button's count label and enabled state from setting.ItemNum.
 * pickItem on a sibling then spends one item, spawns its prefab into that slot, refunds any item
 * it displaced and marks empty slots as -1. cancel closes the bar, and it needs backBT, which only
 * the openItemBar methods assign.
 */
using UnityEngine;

public class chooseItem : MonoBehaviour
{
    setting setting;
    public GameObject ItemBar;
    public int itemType;
    public GameObject[] bringItemBar;
    public GameObject[] Item;
    /// <summary>
    /// The chooseItem on the first child of this object's parent. Every sibling reads and writes
    /// the selected slot index through it, so that index is shared state.
    /// </summary>
    chooseItem pick;
    /// <summary>
    /// Only meaningful on the first sibling, where it holds the index of the slot being filled.
    /// </summary>
    public int bringItemBarNum;

    UnityEngine.UI.Text itemNum;
    UnityEngine.UI.Button BT;
    Items itemScript;
    android_backBT backBT;
    // Start is called before the first frame update
    void Start()
    {
        setting = GameObject.Find("setting").GetComponent<setting>();
        pick = transform.parent.GetChild(0).GetComponent<chooseItem>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void cancel() {
        // Puts the back-button state back from 4, the value the open methods set while the bar is
        // shown.
        backBT.backType = 3;
        ItemBar.SetActive(false);
    }

    public void pickItem() {
        // The open methods disable buttons whose count is below 1, so this decrement starts from
        // at least 1 as of the last open.
        setting.ItemNum[itemType]--;
        ItemBar.SetActive(false);
        setting.bringItemType[pick.bringItemBarNum] = itemType;
        Instantiate(Item[itemType], bringItemBar[pick.bringItemBarNum].transform.position, Quaternion.identity, bringItemBar[pick.bringItemBarNum].transform);
        // The new instance is appended last, so more than one child means the slot already held an
        // item at child 0. For example, if the slot held type 2 and type 0 is picked, ItemNum[0]
        // drops by one, ItemNum[2] rises by one and the old object is destroyed.
        if(bringItemBar[pick.bringItemBarNum].transform.childCount > 1) {
            itemScript = bringItemBar[pick.bringItemBarNum].transform.GetChild(0).GetComponent<Items>();
            setting.ItemNum[itemScript.itemType]++;
            Destroy(bringItemBar[pick.bringItemBarNum].transform.GetChild(0).gameObject);
        }
        //沒有道具時變回-1
        for (int i = 0; i < setting.openedItemBar; i++) {
            if(bringItemBar[i].transform.childCount == 0) {
                setting.bringItemType[i] = -1;
            }
        }
    }

    public void openItemBar0() {
        // Looks up its references on every call, so they are set whether or not Start has run.
        setting = GameObject.Find("setting").GetComponent<setting>();
        backBT = GameObject.Find("setting").GetComponent<android_backBT>();
        pick = transform.parent.GetChild(0).GetComponent<chooseItem>();
        backBT.backType = 4;
        ItemBar.SetActive(true);
        pick.bringItemBarNum = 0;
        // Sibling i shows setting.ItemNum[i], so sibling order must match item type indices, and
        // each sibling needs a Button and a Text at child index 2. For example, ItemNum[1] == 0
        // gives "x0" and a disabled button.
        for (int i = 0; i < transform.parent.childCount; i++) {
            itemNum = transform.parent.GetChild(i).GetChild(2).GetComponent<UnityEngine.UI.Text>();
            BT = transform.parent.GetChild(i).GetComponent<UnityEngine.UI.Button>();
            itemNum.text = "x" + setting.ItemNum[i];
            if(setting.ItemNum[i] < 1) {
                BT.interactable = false;
            }else {
                BT.interactable = true;
            }
        }
    }
    /// <summary>
    /// Same steps as openItemBar0, targeting slot 1.
    /// </summary>
    public void openItemBar1() {
        setting = GameObject.Find("setting").GetComponent<setting>();
        backBT = GameObject.Find("setting").GetComponent<android_backBT>();
        pick = transform.parent.GetChild(0).GetComponent<chooseItem>();
        backBT.backType = 4;
        ItemBar.SetActive(true);
        pick.bringItemBarNum = 1;
        for (int i = 0; i < transform.parent.childCount; i++) {
            itemNum = transform.parent.GetChild(i).GetChild(2).GetComponent<UnityEngine.UI.Text>();
            BT = transform.parent.GetChild(i).GetComponent<UnityEngine.UI.Button>();
            itemNum.text = "x" + setting.ItemNum[i];
            if (setting.ItemNum[i] < 1) {
                BT.interactable = false;
            }
            else {
                BT.interactable = true;
            }
        }
    }
    /// <summary>
    /// Same steps as openItemBar0, targeting slot 2.
    /// </summary>
    public void openItemBar2() {
        setting = GameObject.Find("setting").GetComponent<setting>();
        backBT = GameObject.Find("setting").GetComponent<android_backBT>();
        pick = transform.parent.GetChild(0).GetComponent<chooseItem>();
        backBT.backType = 4;
        ItemBar.SetActive(true);
        pick.bringItemBarNum = 2;
        for (int i = 0; i < transform.parent.childCount; i++) {
            itemNum = transform.parent.GetChild(i).GetChild(2).GetComponent<UnityEngine.UI.Text>();
            BT = transform.parent.GetChild(i).GetComponent<UnityEngine.UI.Button>();
            itemNum.text = "x" + setting.ItemNum[i];
            if (setting.ItemNum[i] < 1) {
                BT.interactable = false;
            }
            else {
                BT.interactable = true;
            }
        }
    }
}
