/*
 * Collection-page entry for a single monster. If the monster is not owned, Start swaps every model
 * part to the locked material, strips their Objectcontrol and the Animator, and disables the
 * button. monsterBT records the monster as selected, and changePage switches pages after a short
 * delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class collect : MonoBehaviour
{
    setting setting;
    public Material locked;
    public int monsterType;
    public GameObject[] page;
    UnityEngine.UI.Button BT;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1f;
        setting = GameObject.Find("setting").GetComponent<setting>();
        BT = GetComponent<UnityEngine.UI.Button>();
        if (!setting.ownMonster[monsterType]) {
            for (int i = 0; i < transform.GetChild(0).childCount; i++) {
                transform.GetChild(0).GetChild(i).GetComponent<MeshRenderer>().material = locked;
                Destroy(transform.GetChild(0).GetChild(i).GetComponent<Objectcontrol>());
            }
            Destroy(transform.GetChild(0).GetComponent<Animator>());
            BT.interactable = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void monsterBT() {
        setting.monstertype = monsterType;
    }
    public void changePage() {
        StartCoroutine(time());
    }
    IEnumerator time() {
        // A realtime wait, so the page switch happens even while timeScale is 0.
        yield return new WaitForSecondsRealtime(0.16f);
        page[0].SetActive(false);
        page[1].SetActive(true);
    }

}
