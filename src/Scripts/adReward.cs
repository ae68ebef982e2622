/*
 * Keeps one persistent object that listens for rewarded-video events and applies the reward to
 * whichever scene is loaded. OnLevelWasLoaded rebinds that scene's objects and sets adType, 1 in
 * stage scenes and 0 in the shop; this class never sets it to 2 itself. A revive is only flagged
 * when earned and is applied once the ad closes, when the next ad is also requested.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class adReward : MonoBehaviour {

	ground GD;
	moneyShop money;
	Button adsBT;
	Button adsBT2;
	Button adsReviveBT;
	Button adsReviveBT2;
	Button buyGiftBT;
	public int adType;
	setting setting;
	private RewardBasedVideoAd rewardBasedVideo;
	googleAD googleAD;
	shopPage shopPage;
	SavingGame save;
	void Awake () {
		
		// NOT TO DESTROY AFTER LOAD
		DontDestroyOnLoad (transform.gameObject);

		// 이미 하나가 존재하면 만들지 않음
		if (GameObject.Find ("adReward")) {
			// Find runs before this object is renamed, so only an earlier instance named adReward
			// matches, and then this newer copy is destroyed.
			Destroy (transform.gameObject);
		}
		transform.name = "adReward";
	
	}
	void Start () {
		
		
		string appId = "YOUR_ADMOB_APP_ID";

		// Initialize the Google Mobile Ads SDK.
		MobileAds.Initialize (appId);
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		// Get singleton reward based video ad reference.
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
	}
	void OnLevelWasLoaded(){
		// Clears a pending revive so it cannot carry into the next scene.
		revive = false;
		Scene scene = SceneManager.GetActiveScene ();
		if (scene.name == "stage" || scene.name == "stage 1" || scene.name == "stage 2") {
			GD = GameObject.Find ("ground").GetComponent<ground> ();
			save = GameObject.Find ("Canvas").GetComponent<SavingGame> ();
			setting = GameObject.Find ("setting").GetComponent<setting> ();
			googleAD = GameObject.Find ("Canvas").GetComponent<googleAD> ();
			adsReviveBT = GameObject.Find ("Canvas/revive/GameObject/watch adds").GetComponent<Button> ();
			adsReviveBT2 = GameObject.Find ("Canvas/revive/GameObject/watch adds/watchAds").GetComponent<Button> ();
			adsBT = GameObject.Find ("Canvas/gameover/GameObject/watch adds").GetComponent<Button> ();
			adsBT2 = GameObject.Find ("Canvas/gameover/GameObject/watch adds/watchAds").GetComponent<Button> ();
			adType = 1;
		}
		if (scene.name == "shop") {
			setting = GameObject.Find ("setting").GetComponent<setting> ();
			money = GameObject.Find ("Canvas/money").GetComponent<moneyShop> ();
			shopPage = GameObject.Find ("Canvas").GetComponent<shopPage> ();
			buyGiftBT = GameObject.Find ("Canvas/mainShop/Image (6)/Button").GetComponent<Button> ();
			save = GameObject.Find ("Canvas").GetComponent<SavingGame> ();
			adType = 0;
		}
	}
	public void HandleRewardBasedVideoClosed(object sender, EventArgs args) {
		print ("HandleRewardBasedVideoClosed event received");
			if (adType == 0) {
				shopPage.RequestRewardBasedVideo ();
			}
			if (adType == 1) {
				googleAD.RequestRewardBasedVideo2 ();
			}
		// Reviving here rather than in the rewarded handler waits until the ad has been dismissed.
		if (revive == true) {
			GD.revive ();
			revive = false;
		}
	}
	bool revive;
	public void HandleRewardBasedVideoRewarded(object sender, Reward args) {
		string type = args.Type;
		double amount = args.Amount;
		print (
			"HandleRewardBasedVideoRewarded event received for "
			+ amount.ToString () + " " + type);
			if (adType == 0) {
				setting.money += 15;
				money.money.text = "" + setting.money;
                // The gift button needs 100: 90 plus 15 gives 105 and enables it.
                if (setting.money < 100) {
					buyGiftBT.interactable = false;
				} else {
					buyGiftBT.interactable = true;
				}
				save.SaveGame ();
			}
			if (adType == 1) {
				
					adsReviveBT.interactable = false;
					adsReviveBT2.interactable = false;
					revive = true;
		
			}
			if (adType == 2) {
				adsBT.interactable = false;
				adsBT2.interactable = false;
				// With LVBonus 20, type 3 adds 20 and shows 40, while type 4 adds 40 and shows 60,
				// so the shown bonus becomes double or triple the original.
				if (GD.type == 3) {
					setting.money += GD.LVBonus;
					GD.LVBonus *= 2;
					GD.overBonus.text = "" + GD.LVBonus;
				}
				if (GD.type == 4) {
					setting.money += 2*GD.LVBonus;
					GD.LVBonus *= 3;
					GD.overBonus.text = "" + GD.LVBonus;
				}
				save.SaveGame ();
			}
	}
}
