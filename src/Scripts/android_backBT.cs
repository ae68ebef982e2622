/*
 * Routes the Android back button, read as the Escape key, by two numbers. sceneType is the active
 * scene's build index, and backType is set by other scripts as panels open and close. Start binds
 * only the toolbar; OnLevelWasLoaded rebinds each scene's panel scripts and resets backType. The
 * same backType value closes different panels in different scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class android_backBT : MonoBehaviour {
	int sceneType;
	public int backType;
	toolbar toolBar;
	moneyShop moneyshop;
	mainPage mainpage;
	chooseItem chooseitem;
	chooseMonsterUI chooseMonster;
	shopPage shoppage;
	UI UI;
	SavingGame save;
	// Use this for initialization
	void Start () {
		backType = 0;
		Scene scene = SceneManager.GetActiveScene ();
		sceneType = scene.buildIndex;
		if (sceneType == 0) {
			// Scene 0 reaches the toolbar by child index 2 here, while OnLevelWasLoaded finds it
			// by the path Canvas/toolBar.
			toolBar = GameObject.Find ("Canvas").transform.GetChild (2).GetComponent<toolbar> ();
		}
		if (sceneType == 1 || sceneType == 3 || sceneType == 4 || sceneType == 5) {
			toolBar = GameObject.Find ("Canvas/toolBar").GetComponent<toolbar> ();
		}
		if (sceneType == 2 || sceneType == 6) {
			toolBar = GameObject.Find ("Canvas/pauseUI/toolBar").GetComponent<toolbar> ();
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (sceneType == 0) {
				if (backType == 0) {
					Application.Quit ();
				}
				if (backType == 1) {
					toolBar.Cancel ();
				} 
				// Value 10 closes the language panel in scenes 0, 1, 2 and 6.
				if (backType == 10) {
					toolBar.LanguageCancel ();
				}

			}
			if (sceneType == 1) {
				if (backType == 0) {
					// Saves before returning to scene 0.
					save = GameObject.Find ("Canvas").GetComponent<SavingGame>();
					save.SaveGame ();
					SceneManager.LoadScene (0);
				}
				if (backType == 1) {
					toolBar.Cancel ();
				} 
				if (backType == 2) {
					moneyshop.cancel ();
				} 
				if (backType == 3) {
					mainpage.cancel ();
				} 
				if (backType == 4) {
					chooseitem.cancel ();
				} 
				if (backType == 5) {
					chooseMonster.cansel ();
				} 
				if (backType == 6) {
					mainpage.closeFarmUI ();
				} 
				if (backType == 7) {
					mainpage.closeExpendFarmUI ();
				} 
				if (backType == 8) {
					mainpage.closeChooseFarmerUI ();
				} 
				if (backType == 9) {
					mainpage.closeX4UI ();
				} 
				if (backType == 10) {
					toolBar.LanguageCancel ();
				}
			}
			if (sceneType == 2) {
				if (backType == 1) {
					toolBar.Cancel ();
				} 
				// UI.pauseBT sets backType to 0, which scenes 2 and 6 do not handle, so Escape
				// does nothing while paused until UI.restart sets it back to 3.
				if (backType == 3) {
					UI.pauseBT ();
				}
				if (backType == 10) {
					toolBar.LanguageCancel ();
				}

			}
			// Scene 3 ignores backType and always returns to scene 1.
			if (sceneType == 3 ) {
				
					SceneManager.LoadScene (1);
				 
			}
			if((sceneType == 4 )&& backType == 0){
				SceneManager.LoadScene (1);
			}
			if (sceneType == 5) {
				if (backType == 0) {
					SceneManager.LoadScene (1);
				} 
				if (backType == 2) {
					moneyshop.cancel ();
				} 
				if (backType == 3) {
					shoppage.closeItemShop();
				} 
				if (backType == 4) {
					shoppage.closeGiftInfo ();
				} 
				if (backType == 5) {
					shoppage.closePercentageInfo ();
				} 
			}
			if (sceneType == 6) {
				if (backType == 1) {
					toolBar.Cancel ();
				} 
				if (backType == 3) {
					UI.pauseBT ();
				} 
				if (backType == 10) {
					toolBar.LanguageCancel ();
				}
			}
		}

	}
	void OnLevelWasLoaded () {
		Scene scene = SceneManager.GetActiveScene ();
		sceneType = scene.buildIndex;
		if (sceneType == 0) {
			toolBar = GameObject.Find ("Canvas/toolBar").GetComponent<toolbar> ();
			backType = 0;
		}
		if (sceneType == 1 ) {
			toolBar = GameObject.Find ("Canvas/toolBar").GetComponent<toolbar> ();
			moneyshop = GameObject.Find ("Canvas/mainPage/money").GetComponent<moneyShop> ();
			mainpage = GameObject.Find ("Canvas").GetComponent<mainPage> ();
			// Reached through a fixed chain of child indices, so reordering that hierarchy breaks
			// this lookup.
			chooseitem = GameObject.Find ("Canvas").transform.GetChild (1).GetChild (20).GetChild (0).GetChild (5).GetChild (0).GetChild (0).GetChild (0).GetComponent<chooseItem> ();
			chooseMonster = GameObject.Find ("MonsterUI").transform.GetChild (2).GetComponent<chooseMonsterUI> ();
			backType = 0;
		}
		if (sceneType == 2 ) {
			toolBar = GameObject.Find ("Canvas/pauseUI/toolBar").GetComponent<toolbar> ();
			UI = GameObject.Find ("Canvas").GetComponent<UI> ();
			// Scene 2 starts at 3 so the first Escape pauses; scene 6 starts at 0 and ignores
			// Escape until something sets backType.
			backType = 3;
		}
		if (sceneType == 5 ) {
			moneyshop = GameObject.Find ("Canvas/money").GetComponent<moneyShop> ();
			shoppage = GameObject.Find ("Canvas").GetComponent<shopPage> ();
			backType = 0;
		}
		if (sceneType == 6 ) {
			toolBar = GameObject.Find ("Canvas/pauseUI/toolBar").GetComponent<toolbar> ();
			UI = GameObject.Find ("Canvas").GetComponent<UI> ();
			backType = 0;
		}
	}
}
