/*
 * Button handlers for a settings panel. Each one finds the android_backBT on the "setting" object,
 * sets its backType to 0, 10 or 1 as the panel or its language page opens or closes, then shows or
 * hides that UI. Closing the panel also clears index.clicked when the Canvas holds an index.
 */
using UnityEngine;

public class toolbar : MonoBehaviour {
	public GameObject languageUI;
	android_backBT backBT;

	public void Cancel () {
		backBT = GameObject.Find ("setting").GetComponent<android_backBT> ();
		backBT.backType = 0;
		gameObject.SetActive (false);
		//標題畫面 關掉設定後點擊可以開始遊戲
		index title = GameObject.Find ("Canvas").GetComponent<index> ();
		if (title != null) {
			title.clicked = false;
		}
	}

	public void Language () {
		backBT = GameObject.Find ("setting").GetComponent<android_backBT> ();
		backBT.backType = 10;
		languageUI.SetActive (true);
	}

	public void LanguageCancel () {
		backBT = GameObject.Find ("setting").GetComponent<android_backBT> ();
		backBT.backType = 1;
		languageUI.SetActive (false);
	}
}
