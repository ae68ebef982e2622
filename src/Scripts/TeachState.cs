/*
 * Drives a scripted tutorial. With time frozen, clicks page through story panels, then the game
 * moves through steps 1 to 5. Each step keeps an instance of stepPatern[i] alive under child i of
 * this transform, shows a hint while stroll is on one side of a threshold, and advances when
 * catchedNum reaches its target. catchedNum and unCatched are public; this class only compares and
 * resets them.
 */
using UnityEngine;

public class TeachState : MonoBehaviour {
	public AudioSource sound;
	public AudioClip clip;
	public int step;
	public GameObject stroll;
	public GameObject[] stepPatern;
	public GameObject[] steps;
	public GameObject[] teachUI;
	public GameObject[] story;
	groundTeach GD;
	private setting setting;
	public int catchedNum;
	public int unCatched;
	int money;
	float t;
	int storyNum;
	android_backBT backbt;
	// Use this for initialization
	void Start () {
		// A time scale of 0 halts deltaTime-driven motion during the story, while Update still
		// runs so clicks keep paging.
		Time.timeScale = 0;
		GD = GameObject.Find ("ground").GetComponent<groundTeach> ();
		setting = GameObject.Find ("setting").GetComponent<setting> ();
		// Snapshot of the money value; step 5 writes it back each cycle, so money changed during
		// the tutorial does not stay.
		money = setting.money;
		backbt = GameObject.Find ("setting").GetComponent<android_backBT> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (step == 0) {
			if (Input.GetMouseButtonUp (0)) {
				// storyNum starts at 0, so the first four clicks show story[1] to story[4] and the
				// fifth ends the story.
				if (storyNum < 4) {
					storyNum++;
					story [storyNum].SetActive (true);
				} else {
					Time.timeScale = 1;
					story [0].transform.parent.gameObject.SetActive (false);
					story [5].SetActive (false);
					steps [0].SetActive (true);
					step = 1;
					backbt.backType = 3;
					sound.clip = clip;
					sound.Play ();
					sound.volume = setting.musicValue;

				}
			}
		}
		if (step == 1) {
			// The activeSelf checks make SetActive fire only on a change; at exactly z 0.45
			// neither branch runs and the hint keeps its state.
			if (stroll.transform.position.z > 0.45f && teachUI [0].activeSelf == true) {
				teachUI [0].SetActive (false);
			}
			if (stroll.transform.position.z < 0.45f && teachUI [0].activeSelf == false) {
				teachUI [0].SetActive (true);
			}

			if (catchedNum == 1) {
				catchedNum = 0;
				unCatched = 0;
				teachUI [0].SetActive (false);
				teachUI [1].SetActive (true);
				steps [0].SetActive (false);
				steps [1].SetActive (true);
				step = 2;
			}


			if (transform.GetChild (0).childCount < 1) {
				Instantiate (stepPatern [0], transform.GetChild (0));
			}
			// A miss spawns a fresh pattern and removes the oldest after 2 seconds; unlike later
			// steps, step 1 has no child-count guard and keeps catchedNum.
			if (unCatched >= 1) {
				Instantiate (stepPatern [0], transform.GetChild (0));
				Destroy (transform.GetChild (0).GetChild (0).gameObject, 2);
				unCatched = 0;
			}
		}
		if (step == 2) {
			if (stroll.transform.position.x > 0.45f && teachUI [1].activeSelf == true) {
				teachUI [1].SetActive (false);
			}
			if (stroll.transform.position.x < 0.45f && teachUI [1].activeSelf == false) {
				teachUI [1].SetActive (true);
			}
			if (catchedNum == 3) {
				catchedNum = 0;
				unCatched = 0;
				teachUI [1].SetActive (false);
				teachUI [2].SetActive (true);
				steps [1].SetActive (false);
				steps [2].SetActive (true);
				step = 3;
			}

			if (transform.GetChild (1).childCount < 1) {
				Instantiate (stepPatern [1], transform.GetChild (1));
			}
			// In steps 2 to 4 a miss also zeroes catchedNum, so the three catches must come
			// without a miss. The count below 2 stops a second replacement while the old instance
			// waits out its delayed Destroy.
			if (unCatched >= 1) {
				unCatched = 0;
				catchedNum = 0;
				if (transform.GetChild (1).childCount < 2) {
					Instantiate (stepPatern [1], transform.GetChild (1));
					Destroy (transform.GetChild (1).GetChild (0).gameObject, 2);
				}
			}

		}
		if (step == 3) {
			if (stroll.transform.position.z < 0.05f && teachUI [2].activeSelf == true) {
				teachUI [2].SetActive (false);
			}
			if (stroll.transform.position.z > 0.05f && teachUI [2].activeSelf == false) {
				teachUI [2].SetActive (true);
			}
			if (catchedNum == 3) {
				catchedNum = 0;
				unCatched = 0;
				teachUI [2].SetActive (false);
				steps [2].SetActive (false);
				steps [3].SetActive (true);
				step = 4;
			}

			if (transform.GetChild (2).childCount < 1) {
				Instantiate (stepPatern [2], transform.GetChild (2));
			}
			if (unCatched >= 1) {
				unCatched = 0;
				catchedNum = 0;
				if (transform.GetChild (2).childCount < 2) {
					Instantiate (stepPatern [2], transform.GetChild (2));
					Destroy (transform.GetChild (2).GetChild (0).gameObject, 2);
				}
			}
			// Reaching energy 1 during step 3 jumps straight to step 5, so steps[3] is never shown
			// in that case.
			if (GD.energy >= 1) {
				teachUI [2].SetActive (false);
				steps [2].SetActive (false);
				steps [4].SetActive (true);
				catchedNum = 0;
				unCatched = 0;
				step = 5;
			}
		}
		if (step == 4) {
			if (catchedNum == 6) {
				catchedNum = 0;
				unCatched = 0;
				steps [3].SetActive (false);
				steps [4].SetActive (true);
				step = 5;
			}

			if (transform.GetChild (3).childCount < 1) {
				Instantiate (stepPatern [3], transform.GetChild (3));
			}
			if (unCatched >= 1) {
				unCatched = 0;
				catchedNum = 0;
				if (transform.GetChild (3).childCount < 2) {
					Instantiate (stepPatern [3], transform.GetChild (3));
					Destroy (transform.GetChild (3).GetChild (0).gameObject, 3);
				}
			}
			if (GD.energy >= 1) {
				steps [3].SetActive (false);
				steps [4].SetActive (true);
				catchedNum = 0;
				unCatched = 0;
				step = 5;
			}
		}
		if (step == 5) {

			// t sums scaled seconds; once past 6 it restores money, replaces the pattern and
			// restarts, so step 5 loops about every 6 seconds.
			t += 1 * Time.deltaTime;
			if (transform.GetChild (4).childCount < 1) {
				Instantiate (stepPatern [4], transform.GetChild (4));
			}
			if (t > 6) {
				setting.money = money;
				Instantiate (stepPatern [4], transform.GetChild (4));
				Destroy (transform.GetChild (4).GetChild (0).gameObject, 2);
				unCatched = 0;
				catchedNum = 0;
				t = 0;
			}
		}
	}


	public void replay(){

		// Clears every instance under child step - 1, so step must be 1 to 5. Destroy is deferred
		// to the end of the frame, so childCount stays fixed during the loop, and the next Update
		// spawns a fresh pattern.
		for(int a=0;a<transform.GetChild(step - 1).childCount;a++){
			Destroy (transform.GetChild(step - 1).GetChild (a).gameObject);
		}
		if (step == 3) {
			GD.energy = 0.1f;
			// The bar's y scale is energy times 0.33: 0.1 gives 0.033 here, 0.6 gives 0.198 below.
			GD.energyBar.transform.localScale = new Vector3 (GD.energyBar.transform.localScale.x, GD.energy * 0.33f, GD.energyBar.transform.localScale.z);
		}
		if (step == 4) {
			GD.energy = 0.6f;
			GD.energyBar.transform.localScale = new Vector3 (GD.energyBar.transform.localScale.x, GD.energy * 0.33f, GD.energyBar.transform.localScale.z);
		}
	}

	public void PassStory(){
		Time.timeScale = 1;
		story [0].transform.parent.gameObject.SetActive (false);
		story [5].SetActive (false);
		steps [0].SetActive (true);
		step = 1;
		backbt.backType = 3;
		sound.clip = clip;
		sound.Play ();
		sound.volume = setting.musicValue;
	}
}
