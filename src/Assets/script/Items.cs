/*
 * Controls one carried item icon. In stage scenes Start sets its number of uses; once ItemBar sets
 * active, the icon moves into a new slot under usedItemBar and holds a multiplier on stageSetting.
 * When its uses drop below one, or EXover is called for type 2, it restores that multiplier to 1
 * and removes its slot. Type 0 heals once and is removed in the same frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Items : MonoBehaviour
{
    public bool active;
    public int itemType;
    public GameObject ui;
    float t;
    bool pressed, moved, EX, exOver;
    stageSetting ST;
    GameObject usedItemBar;
    ground GD;
    int times;
    // Use this for initialization
    void Start()
    {
        Scene scene = SceneManager.GetActiveScene();

        if (scene.name == "stage" || scene.name == "stage 1" || scene.name == "stage 2")
        {
            ST = GameObject.Find("monster").GetComponent<stageSetting>();
            usedItemBar = GameObject.Find("Canvas/usedItemBar");
            GD = GameObject.Find("ground").GetComponent<ground>();

            // Uses per type: type 1 gets 3, type 3 gets 1, type 4 gets 5, type 5 gets 1, type 6
            // gets 5; type 2 has no count and ends only through EXover.
            if (itemType == 1)
                times = 3;
            if (itemType == 2)
                EX = true;
            if (itemType == 3)
                times = 1;
            if (itemType == 4)
                times = 5;
            if (itemType == 5)
                times = 1;
            if (itemType == 6)
                times = 5;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        if (active)
        {
            if (!moved)
            {
                Instantiate(ui, usedItemBar.transform.position, usedItemBar.transform.rotation, usedItemBar.transform);
                // The new slot is the last child, placed 100 units lower per earlier slot; with
                // two slots already present it lands at y -200.
                usedItemBar.transform.GetChild(usedItemBar.transform.childCount - 1).localPosition = new Vector3(0f, (usedItemBar.transform.childCount-1) * -100, 0f);
                // Reparenting takes this icon out of ItemBar, which shifts the next queued icon
                // into ItemBar's child 1.
                transform.parent = usedItemBar.transform.GetChild(usedItemBar.transform.childCount - 1);
                transform.localPosition = Vector3.zero;
                transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                moved = true;
            }

            if (itemType == 0)
            {
                GD.healthup();
                active = false;
                destroy();
            }
            if (itemType == 1 || itemType == 2)
            {
                ST.coinUp = 2;

                if (!EX)
                {
                    if (times < 1)
                    {
                        active = false;
                        ST.coinUp = 1;
                        destroy();
                    }
                }
                else if (exOver)
                {
                    active = false;
                    ST.coinUp = 1;
                    destroy();
                }
            }
            if (itemType == 3 || itemType == 4)
            {
                ST.itemspeed = 0.7f;
                if (times < 1)
                {
                    active = false;
                    ST.itemspeed = 1f;
                    destroy();
                }
            }
            if (itemType == 5 || itemType == 6)
            {
                ST.chanceUp = 2;
                if (times < 1)
                {
                    active = false;
                    ST.chanceUp = 1;
                    destroy();
                }
            }
        }
    }

    void destroy()
    {
        // Detaching the slot first keeps it out of the relayout loop, so the remaining slots close
        // the gap at 0, -100, -200 and so on.
        transform.parent.parent = null;
        for(int i=0; i<usedItemBar.transform.childCount; i++)
            usedItemBar.transform.GetChild(i).localPosition = new Vector3(0f, i*-100, 0f);
        Destroy(transform.parent.gameObject);
    }

    public void ItemTimes()
    {
        // Type 9 never counts down.
        if (itemType != 9)
            times--;
    }

    public void EXover()
    {
        exOver = true;
    }
}
