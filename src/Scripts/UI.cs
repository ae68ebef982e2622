/*
 * Handles the in-game panel buttons. It sets android_backBT.backType so the Escape key matches the
 * open panel, and it loads scenes through the loading component's coroutine. While paused, each
 * click plays a sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI : MonoBehaviour {

	public string reload;
	public int stage;
	public GameObject pauseUI;
	public GameObject toolUI;
	public bool pause;
	ground GD;
	setting setting;
	bool teach;
	android_backBT backbt;
	AudioSource sound;
	float soundVolume;
	public AudioClip clip;
	public GameObject loading;

	loading load;
	void Start () {
		load = loading.GetComponent<loading> ();
		Scene scene = SceneManager.GetActiveScene ();
		if (scene.name == "teachStage") {
			teach = true;
		}
		GD = GameObject.Find ("ground").GetComponent<ground> ();
		setting = GameObject.Find ("setting").GetComponent<setting> ();
		backbt = GameObject.Find ("setting").GetComponent<android_backBT> ();

		sound = GetComponent<AudioSource>();
		// The inspector volume is captured once, so Update scales it by setting.soundValue without
		// compounding: 0.8 times 0.5 plays at 0.4.
		soundVolume = sound.volume;
	}
	
	// Update is called once per frame
	void Update () {
		if (pause==true) {
			if(Input.GetMouseButtonUp(0)){
				sound.volume = setting.soundValue * soundVolume;
				sound.PlayOneShot (clip);
			}
		}
	}

	public void pauseBT(){
		backbt.backType = 0;
		Time.timeScale = 0;
		pause = true;
		pauseUI.SetActive (true);
	}
		
	public void toolBarBT(){
		backbt.backType = 1;
		toolUI.SetActive (true);
	}

	public void restart(){
		backbt.backType = 3;
		pauseUI.SetActive (false);
		pause = false;
		// Only stage 3 resumes time here; other stages leave timeScale at 0 after the pause panel
		// closes.
		if (stage == 3) {
			
			Time.timeScale = 1;
		}
	}
	public void backBT(){
		loading.SetActive (true);
		GameObject.Find ("MonsterUI").SetActive (false);
		StartCoroutine (load.LoadScene ("mainPage"));
		// timeScale is global and persists across scene loads, so leaving from the pause menu must
		// reset it.
		Time.timeScale = 1;
	}
	public void replayBT(){
		if (stage == 3) {
			loading.SetActive (true);
			StartCoroutine (load.LoadScene (reload));
		}
	}
	public void LVup(){
		GD.energy = 1;
		GD.paternover = true;
	}
	public void PassTutorial(){
		loading.SetActive (true);
		StartCoroutine (load.LoadScene ("mainPage"));
		Time.timeScale = 1;
		gameObject.SetActive (false);
	}
	public void watchAdsRevive(){
		
	}
}
