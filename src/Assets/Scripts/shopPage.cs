/*
 * Runs the shop screen: buying and opening gifts on a 3D gift model, switching between the main
 * shop and a swipeable item list, info panels, and a rewarded video ad. Money and gift counts live
 * on the shared setting component, and each purchase rewrites the on-screen texts from it and
 * saves through SavingGame. Each panel change sets backBT.backType to record which panel is open.
 * Update eases the item scrollbar toward itemPos, turns swipes into one step per press while the
 * item shop is open, and keeps the buy button in step with the money total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using GoogleMobileAds.Api;

public class shopPage : MonoBehaviour {
    public Material locked;
    public Material collect_p;
    private SkinnedMeshRenderer mr;
    private Animation ani;
    public GameObject giftObj;
    public GameObject mainShop;
    public GameObject ItemShop;
    public GameObject giftInfo;
    public GameObject percentageInfo;
    public GameObject itemAppear;
    public Text gift;
    private setting setting;
    private moneyShop money;
    private SavingGame save;
    public Button buyGiftBT;
    public Button openGiftBT;
    public GameObject giftOpenUI;
    private bool move;
    public Scrollbar ItemBar;
    private float t;
    public Transform ItemNum;
    private bool BTchanged;
    private bool swipe;
    public float itemPos;
    private bool tap;
    private Vector2 startTouch;
    private Vector2 swipeDelta;
    private bool isDraging;
    public GameObject[] arrow;
    private android_backBT backBT;

    public Button bt;
    private RewardBasedVideoAd rewardBasedVideo;

    private bool isPlay;
    public Vector2 SwipeDelta { get { return swipeDelta; } }

    /// <summary>
    /// Looks up the shared objects by name and sets the gift counter, buttons and gift model from
    /// the saved totals. It also subscribes to the ad's load event, so watchAds only shows an ad
    /// after Start has run.
    /// </summary>
    void Start() {
        isPlay = false;
        backBT = GameObject.Find("setting").GetComponent<android_backBT>();
        mr = giftObj.GetComponent<SkinnedMeshRenderer>();
        ani = giftObj.transform.parent.GetComponent<Animation>();
        setting = GameObject.Find("setting").GetComponent<setting>();
        money = GameObject.Find("Canvas/money").GetComponent<moneyShop>();
        save = GameObject.Find("Canvas").GetComponent<SavingGame>();
        gift.text = "" + setting.gift;
        if(setting.money < 100)
            buyGiftBT.interactable = false;
        if (setting.gift == 0) {
            mr.material = locked;
            ani.Stop();
        }
        // Covers zero and negative counts and also disables the open button, so the model shows
        // the locked material and stays still when there is nothing to open.
        if (setting.gift < 1) {
            mr.material = locked;
            ani.Stop();
            openGiftBT.interactable = false;
        }
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;

        bt.interactable = true;
    }
    public void RequestRewardBasedVideo()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, adUnitId);
    }
    /// <summary>
    /// Shows the ad only when watchAds asked for it and the shop scene is active. isPlay is cleared
    /// before Show, so a later load does not show the ad again.
    /// </summary>
    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        if(SceneManager.GetActiveScene().name == "shop")
        {
            print("HandleRewardBasedVideoLoaded event received");
            if(isPlay)
            {
                if(rewardBasedVideo.IsLoaded())
                {
                    isPlay = false;
                    print("HandleRewardBasedVideoLoaded event rewardBasedVideo.Show");
                    rewardBasedVideo.Show();
                }
            }
        }
        
    }
    void Update() {
        if (move) {
            // Eases the scrollbar to the slot for itemPos. For example, with 5 items and itemPos 3
            // the target is (3-1)/(5-1) = 0.5. t grows by 8 per second, so the ease ends after
            // about an eighth of a second.
            if (t <= 1) {
                t += 8 * Time.deltaTime;
                ItemBar.value = Mathf.Lerp(ItemBar.value, (itemPos - 1) / (ItemNum.childCount - 1), t);
            } else {
                t = 0;
                move = false;
            }
        }
        // Swipes are read only while the item shop is open, and mouse and first touch feed the
        // same start point.
        if (swipe) {
            if (Input.GetMouseButtonDown(0)) {
                tap = true;
                isDraging = true;
                startTouch = Input.mousePosition;
            } else if (Input.GetMouseButtonUp(0)) {
                isDraging = false;
                Reset();
            }

            if (Input.touches.Length > 0) {
                if (Input.touches[0].phase == TouchPhase.Began) {
                    isDraging = true;
                    tap = true;
                    startTouch = Input.touches[0].position;
                } else if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled) {
                    isDraging = false;
                    Reset();
                }
            }

            swipeDelta = Vector2.zero;
            if (isDraging) {
                if (Input.touches.Length > 0)
                    swipeDelta = Input.touches[0].position - startTouch;
                else if (Input.GetMouseButton(0))
                    swipeDelta = (Vector2)Input.mousePosition - startTouch;
            }
            // A drag longer than 30 pixels counts as a swipe, and clearing tap limits each press
            // to one item. Dragging right steps back like arrowL, and dragging left steps forward
            // like arrowR.
            if (swipeDelta.magnitude > 30) {
                if (tap) {
                    tap = false;
                    if (swipeDelta.x > 0) {
                        if (itemPos > 1) {
                            itemPos--;
                            arrow[1].SetActive(true);
                        }
                        if (itemPos == 1) {
                            arrow[0].SetActive(false);
                        }
                        move = true;
                    }
                    if (swipeDelta.x < 0) {
                        if (itemPos < ItemNum.childCount) {
                            itemPos++;
                            arrow[0].SetActive(true);
                        }
                        if (itemPos == ItemNum.childCount) {
                            arrow[1].SetActive(false);
                        }
                        move = true;
                    }
                }
            }
        }
        // BTchanged holds the last state written, so interactable changes only when money crosses
        // 100.
        if (setting.money < 100) {
            if (!BTchanged) {
                buyGiftBT.interactable = false;
                BTchanged = true;
            }
        } else {
            if (BTchanged) {
                buyGiftBT.interactable = true;
                BTchanged = false;
            }
        }
    }
    /// <summary>
    /// itemPos runs from 1 to ItemNum.childCount. Stepping away from an end shows the opposite
    /// arrow, and reaching an end hides that side's arrow.
    /// </summary>
    public void arrowL() {
        if (itemPos > 1) {
            itemPos--;
            arrow[1].SetActive(true);
        }
        if (itemPos == 1) {
            arrow[0].SetActive(false);
        }
        move = true;
    }
    public void arrowR() {
        if (itemPos < ItemNum.childCount) {
            itemPos++;
            arrow[0].SetActive(true);
        }
        if (itemPos == ItemNum.childCount) {
            arrow[1].SetActive(false);
        }
        move = true;
    }
    private void Reset() {
        startTouch = swipeDelta = Vector2.zero;
        isDraging = false;
    }
    public void openItemShop() {
        StartCoroutine(time());
    }
    /// <summary>
    /// Waits 0.16 seconds of real time, which Time.timeScale does not affect, before swapping
    /// panels. backType 3 marks the item shop, and swipe turns on swipe input.
    /// </summary>
    IEnumerator time() {
        yield return new WaitForSecondsRealtime(0.16f);
        backBT.backType = 3;
        ItemShop.SetActive(true);
        mainShop.SetActive(false);
        swipe = true;
    }
    public void closeItemShop(){
        StartCoroutine(time2());
    }
    /// <summary>
    /// Returns to the main shop with backType 0 and swipe off, and stops the gift animation when
    /// there are no gifts.
    /// </summary>
    IEnumerator time2() {
        yield return new WaitForSecondsRealtime(0.16f);
        backBT.backType = 0;
        ItemShop.SetActive(false);
        mainShop.SetActive(true);
        swipe = false;
        if (setting.gift == 0) {
            ani.Stop();
        }
    }
    public void openGiftInfo() {
        backBT.backType = 4;
        giftInfo.SetActive(true);
    }
    public void closeGiftInfo() {
        backBT.backType = 0;
        giftInfo.SetActive(false);
    }
    public void openPercentageInfo() {
        backBT.backType = 5;
        percentageInfo.SetActive(true);
    }
    /// <summary>
    /// Goes back to backType 4 because the gift info panel is still open beneath this one.
    /// </summary>
    public void closePercentageInfo() {
        backBT.backType = 4;
        percentageInfo.SetActive(false);
    }
    /// <summary>
    /// Turns 100 money into one gift, unlocks the model and the open button, refreshes both
    /// counters and saves. The buy button is then re-enabled only if at least 100 money remains.
    /// </summary>
    public void buyGift() {
        setting.money -= 100;
        setting.gift += 1;
        mr.material = collect_p;
        ani.Play();
        gift.text = "" + setting.gift;
        money.money.text = "" + setting.money;
        openGiftBT.interactable = true;
        save.SaveGame();
        if(setting.money < 100)
            buyGiftBT.interactable = false;
        else {
            buyGiftBT.interactable = true;
        }
    }
    /// <summary>
    /// Plays the open animation and uses up one gift; openGiftOver restores the model afterwards.
    /// </summary>
    public void openGift() {
        giftOpenUI.SetActive(true);
        ani.CrossFade("open");
        setting.gift -= 1;
        gift.text = "" + setting.gift;
    }
    /// <summary>
    /// Resets the gift's second child to unit scale and a small offset, and locks the model if no
    /// gifts remain. It then destroys the first child of the fourth child under itemAppear's parent
    /// and hides itemAppear.
    /// </summary>
    public void openGiftOver() {
        giftObj.transform.parent.gameObject.SetActive(true);
        ani.Play("idle");
        giftObj.transform.parent.GetChild(1).localScale = Vector3.one;
        giftObj.transform.parent.GetChild(1).localPosition = new Vector3(0, 0.003f, 0);
        giftOpenUI.SetActive(false);

        if (setting.gift < 1) {
            mr.material = locked;
            ani.Stop();
            openGiftBT.interactable = false;
        }
        Destroy(itemAppear.transform.parent.GetChild(3).GetChild(0).gameObject);
        itemAppear.SetActive(false);
    }
    /// <summary>
    /// Restarts the scrollbar ease from t = 0 toward the current itemPos.
    /// </summary>
    public void ItemShopBar() {
        move = true;
        t = 0;
    }

    /// <summary>
    /// Marks the ad to be shown once it loads, then requests it; HandleRewardBasedVideoLoaded does
    /// the showing.
    /// </summary>
    public void watchAds()
    {
        isPlay = true;
        RequestRewardBasedVideo();
    }
}
