/*
 * Fills one page of the mission screen from setting.missionState, where a state of 1 or 2 marks an
 * entry to show. pageType picks the layout. Page 1 shows the first such entry in each group. Pages
 * 2 and 3 list every such entry in a fixed index range and resize the scroll content to fit.
 * refresh redoes this layout, and changePageL/R swap to a neighbouring page after a short
 * real-time delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mission : MonoBehaviour
{
    /// <summary>
    /// 1, 2 or 3 selects one of the layouts below; any other value shows nothing.
    /// </summary>
    public int pageType;

    public Transform[] missions;
    public GameObject pageL;
    public GameObject pageR;

    setting setting;
    /// <summary>
    /// missionState indices found on pages 2 and 3, in scan order; it needs room for every match,
    /// up to 164 on page 2.
    /// </summary>
    public int[] missionType;
    /// <summary>
    /// Number of valid entries in missionType.
    /// </summary>
    int missionNum;

    void Start()
    {
        setting = GameObject.Find("setting").GetComponent<setting>();

        // Six groups: 0-9, 10-19 and 20-29 with ten entries each, then 30-35, 36-41 and 42-47 with
        // six each, mapped to missions[0] to missions[5]. Each group activates only its lowest
        // matching index.
        if (pageType == 1) {
            for (int i = 0; i < 10; i++) {
                if (setting.missionState[i] == 1 || setting.missionState[i] == 2) {
                    // Child i of a group corresponds to state index (group start + i).
                    missions[0].GetChild(i).gameObject.SetActive(true);
                    break;
                }
            }

            for (int i = 0; i < 10; i++) {
                if (setting.missionState[i + 10] == 1 || setting.missionState[i + 10] == 2) {
                    missions[1].GetChild(i).gameObject.SetActive(true);
                    break;
                }
            }

            for (int i = 0; i < 10; i++) {
                if (setting.missionState[i + 20] == 1 || setting.missionState[i + 20] == 2) {
                    missions[2].GetChild(i).gameObject.SetActive(true);
                    break;
                }
            }

            for (int i = 0; i < 6; i++) {
                if (setting.missionState[i + 30] == 1 || setting.missionState[i + 30] == 2) {
                    missions[3].GetChild(i).gameObject.SetActive(true);
                    break;
                }
            }
            for (int i = 0; i < 6; i++) {
                if (setting.missionState[i + 36] == 1 || setting.missionState[i + 36] == 2) {
                    missions[4].GetChild(i).gameObject.SetActive(true);
                    break;
                }
            }
            for (int i = 0; i < 6; i++) {
                if (setting.missionState[i + 42] == 1 || setting.missionState[i + 42] == 2) {
                    missions[5].GetChild(i).gameObject.SetActive(true);
                    break;
                }
            }
        }

        if (pageType == 2) {
            // Scans the 164 indices from 50 to 213.
            for (int i = 50; i < 50 + 164; i++) {
                if (setting.missionState[i] == 1 || setting.missionState[i] == 2) {
                    missionType[missionNum] = i;
                    missionNum++;
                }
            }

            // Height grows by 140 per entry: 3 entries give a container 610 high and inner
            // children 500 high.
            missions[0].GetComponent<RectTransform>().sizeDelta = new Vector2(304f, 140f * missionNum + 190f);
            missions[0].GetChild(0).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(580f, 140f * missionNum + 80f);
            missions[0].GetChild(0).GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(580f, 140f * missionNum + 80f);
            //0 -70 -140 -210....
            for (int i = 0; i < missionNum; i++) {
                // The child index is the state index minus 50, so state 57 is child 7. Entries are
                // placed by rank in the list, not by index.
                missions[1].GetChild(missionType[i] - 50).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -70f * i);
                missions[1].GetChild(missionType[i] - 50).gameObject.SetActive(true);
            }
        }

        if (pageType == 3) {
            // Page 3 scans the 29 indices from 240 to 268.
            for (int i = 240; i < 240 + 29; i++) {
                if (setting.missionState[i] == 1 || setting.missionState[i] == 2) {
                    missionType[missionNum] = i;
                    missionNum++;
                }
            }

            // Height grows by 240 per entry and placement steps by 120: 2 entries give a 670-high
            // container and y positions -10 and -130.
            missions[0].GetComponent<RectTransform>().sizeDelta = new Vector2(304f, 240f * missionNum + 190f);
            missions[0].GetChild(0).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(580f, 240f * missionNum + 80f);
            missions[0].GetChild(0).GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(580f, 240f * missionNum + 80f);
            for (int i = 0; i < missionNum; i++) {
                // The child index is the state index minus 240.
                missions[1].GetChild(missionType[i] - 240).GetComponent<RectTransform>().anchoredPosition = new Vector2(-40, -120 * i - 10);
                missions[1].GetChild(missionType[i] - 240).gameObject.SetActive(true);
            }
        }
    }

    void Update()
    {
    }

    public void changePageL() {
        // Both page buttons wait 0.16 s of real time, which still passes when time scale is zero.
        StartCoroutine(time(pageL));
    }

    IEnumerator time(GameObject page) {
        yield return new WaitForSecondsRealtime(0.16f);
        // Both lines run in the same coroutine step, so this page hides and the target page shows
        // in the same frame.
        transform.gameObject.SetActive(false);
        page.SetActive(true);
    }

    public void changePageR() {
        StartCoroutine(time(pageR));
    }

    /// <summary>
    /// Redoes Start's layout against the current missionState.
    /// </summary>
    public void refresh() {
        if (pageType == 1) {
            for (int i = 0; i < 10; i++) {
                if (setting.missionState[i] == 1 || setting.missionState[i] == 2) {
                    missions[0].GetChild(i).gameObject.SetActive(true);
                    break;
                }
            }

            for (int i = 0; i < 10; i++) {
                if (setting.missionState[i + 10] == 1 || setting.missionState[i + 10] == 2) {
                    missions[1].GetChild(i).gameObject.SetActive(true);
                    break;
                }
            }

            for (int i = 0; i < 10; i++) {
                if (setting.missionState[i + 20] == 1 || setting.missionState[i + 20] == 2) {
                    missions[2].GetChild(i).gameObject.SetActive(true);
                    break;
                }
            }

            for (int i = 0; i < 6; i++) {
                if (setting.missionState[i + 30] == 1 || setting.missionState[i + 30] == 2) {
                    missions[3].GetChild(i).gameObject.SetActive(true);
                    break;
                }
            }
            for (int i = 0; i < 6; i++) {
                if (setting.missionState[i + 36] == 1 || setting.missionState[i + 36] == 2) {
                    missions[4].GetChild(i).gameObject.SetActive(true);
                    break;
                }
            }
            for (int i = 0; i < 6; i++) {
                if (setting.missionState[i + 42] == 1 || setting.missionState[i + 42] == 2) {
                    missions[5].GetChild(i).gameObject.SetActive(true);
                    break;
                }
            }
        }

        if (pageType == 2) {
            // Resetting missionNum makes the scan overwrite missionType from index 0 instead of
            // appending to it.
            missionNum = 0;
            for (int i = 50; i < 50 + 164; i++) {
                if (setting.missionState[i] == 1 || setting.missionState[i] == 2) {
                    missionType[missionNum] = i;
                    missionNum++;
                }
            }

            missions[0].GetComponent<RectTransform>().sizeDelta = new Vector2(304f, 140f * missionNum + 190f);
            missions[0].GetChild(0).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(580f, 140f * missionNum + 80f);
            missions[0].GetChild(0).GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(580f, 140f * missionNum + 80f);
            for (int i = 0; i < missionNum; i++) {
                // Each entry keeps its child slot but is moved to match its new rank.
                missions[1].GetChild(missionType[i] - 50).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -70f * i);
                missions[1].GetChild(missionType[i] - 50).gameObject.SetActive(true);
            }
        }

        if (pageType == 3) {
            // Same reset as page 2, for the 240-268 range.
            missionNum = 0;
            for (int i = 240; i < 240 + 29; i++) {
                if (setting.missionState[i] == 1 || setting.missionState[i] == 2) {
                    missionType[missionNum] = i;
                    missionNum++;
                }
            }

            missions[0].GetComponent<RectTransform>().sizeDelta = new Vector2(304f, 240f * missionNum + 190f);
            missions[0].GetChild(0).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(580f, 240f * missionNum + 80f);
            missions[0].GetChild(0).GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(580f, 240f * missionNum + 80f);
            for (int i = 0; i < missionNum; i++) {
                missions[1].GetChild(missionType[i] - 240).GetComponent<RectTransform>().anchoredPosition = new Vector2(-40, -120 * i - 10);
                missions[1].GetChild(missionType[i] - 240).gameObject.SetActive(true);
            }
        }
    }
}
