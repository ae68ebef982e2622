/*
 * Drives the tutorial stage's health icons, energy bar colour and end screens. Start looks up
 * scene objects by name, caches the bar's material, copies X2type from setting, sets energy to 0.1
 * and unpauses time. Update then polls shared fields each frame: zero health shows the game-over
 * UI and pauses, a pulse requested by energyUp tints the bar and back, and full energy tints it
 * and, once paternover is set elsewhere, shows the pass UI and pauses. teachGameOver undoes game
 * over and calls replay on the monster's TeachState.
 */
using UnityEngine;
using UnityEngine.UI;

public class groundTeach : MonoBehaviour {

	public int health ;
	public int type; 

	private float t;
	private float t2;

	private GameObject monster;
	private GameObject healthNum;

	public GameObject gameOverUI;
	public GameObject PassUI;

	private Material mt;

	public float times;

	private setting setting;

    public float bonus = 1;

	public GameObject energyBar;
	public Color stroll;
	public Color strollUp;
	public Color strollEnergyUp;
	private Color strollLerp;

	public float energy;
	public int lv;

	private bool gameovered;
	private bool energyup;
	private bool revert;

	public bool paternover;
	public bool paternAppear;
	private TeachState state;


	public bool changing;

	public int energyLV;

    private android_backBT backbt;

    private AudioSource sound;
    public AudioClip clip;
    private float soundVolume;

	void Start () {
		monster = GameObject.Find("monster");
		healthNum = GameObject.Find("Canvas/health");
		mt = energyBar.GetComponent<Renderer> ().material;
		state = monster.GetComponent<TeachState> ();
		setting = GameObject.Find("setting").GetComponent<setting>();

        type = setting.X2type;

        energy = 0.1f;

        Time.timeScale = 1;

        backbt = GameObject.Find("setting").GetComponent<android_backBT>();

        sound = GetComponent<AudioSource>();
        soundVolume = sound.volume;
    }

	
	void Update () {

        if (gameovered && Input.GetMouseButtonUp(0))
        {
            sound.volume = setting.soundValue * soundVolume;
            sound.PlayOneShot(clip);
        }

        // The gameovered flag makes this run once per death, so the UI and pause are not reapplied
        // every frame.
        if (!gameovered && health <= 0) {
			gameOverUI.SetActive (true);
            Time.timeScale = 0;
			gameovered = true;

            backbt.backType = 0;
        }

		if (energyup) {
			if (!revert) {
				// The pulse is counted in frames, not time: t2 climbs to 7, then falls below 0, so
				// one pulse lasts about fifteen frames whatever the frame rate.
				if (t2 <= 6) {
					t2 += 1;
					strollLerp = Color.Lerp (stroll, strollEnergyUp, t2 / 6f);
					mt.SetColor ("_Color", strollLerp);
				} else {
					revert = true;
				}
			} else if (t2 >= 0) {
				t2 -= 1;
				strollLerp = Color.Lerp (stroll, strollEnergyUp, t2 / 6f);
				mt.SetColor ("_Color", strollLerp);
			} else {
				revert = false;
				energyup = false;
			}
		}

		if (energy >= 1) {
			if (t <= 20) {
				t += 1;
				strollLerp = Color.Lerp (stroll, strollUp, t / 20f);
				mt.SetColor ("_Color", strollLerp);
				energyBar.transform.GetChild (0).gameObject.SetActive (true);
			}
			if (paternover) {
                backbt.backType = 0;
                PassUI.SetActive(true);
                Time.timeScale = 0;
                paternAppear = false;
				paternover = false;
			}
		}

	}

	public void energyUp()
	{
		if (energy < 1) {
			revert = false;
			energyup = true;
		}
	}

	public void healthdown()
	{
		health -= 1;
		// After the decrement, health is the index of the icon to hide, e.g. 3 → 2 hides child 2.
		healthNum.transform.GetChild (health).gameObject.SetActive (false);

    }

	public void endChange()
	{
		changing = false;
	}

    public void teachGameOver() {
        gameOverUI.SetActive(false);
        Time.timeScale = 1;
        // Back to three health; children 0 to 2 of the health icon parent are shown again to
        // match.
        health = 3;
        state.replay();
        healthNum.transform.GetChild(0).gameObject.SetActive(true);
        healthNum.transform.GetChild(1).gameObject.SetActive(true);
        healthNum.transform.GetChild(2).gameObject.SetActive(true);
        gameovered = false;
        backbt.backType = 3;
    }
}
