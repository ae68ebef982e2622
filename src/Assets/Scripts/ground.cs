/*
 * Runs the main stage: board layout, health and star icons, the energy bar, level progression, and
 * the revive and game-over flow. Start finds scene objects by name and, from setting.X2type,
 * scales the board, sets camera size and places nine monster children; to() repeats that layout
 * from a scrollbar. Update watches shared fields each frame: zero health opens the revive offer
 * first and the game-over screen after, and a full bar waits six seconds before raising the level,
 * then drains back to 0.1. starUp fills the bar through coin mode in FixedUpdate, and results go
 * into setting and are saved.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ground : MonoBehaviour {

	public int maxcombo;

	public int health ;
	public int type; 

	/// <summary>
	/// Frame counter for the full-bar tint, 0 to 21; during the level-up drain it is reused as the
	/// countdown that shrinks the bar.
	/// </summary>
	private float t;
	/// <summary>
	/// Frame counter for the short pulse started by energyUp.
	/// </summary>
	private float t2;
	/// <summary>
	/// Game-time seconds the bar has stayed full; past 6 the level-up fires.
	/// </summary>
	private float t3;

	private GameObject cmr;
	private GameObject XX;

	private GameObject monster;
	private GameObject healthNum;
	private GameObject starNum;
	private GameObject screenFlash;

	private changeLV LV;

	public GameObject gameOverUI;
	public GameObject reviveUI;
	private GameObject newCubeUI;

	private Material mt;

	public float times;
	/// <summary>
	/// Energy per second added in coin mode, computed by starUp so the bar reaches full in about
	/// four seconds.
	/// </summary>
	private float coinModeEnergy;

	private stageSetting ST;

	private setting setting;

	public Text LVtext;
	public Text LVtextS;
	public Text overLV;
    public Text overLVS;
    public Text overCombo; 
    public Text overBonus;
    public Text bonusText;
    public int LVBonus;
    public float bonus = 1;

    private AudioSource sound;
    public AudioClip clip;
    private float soundVolume;

    private Items itemScript;
    private numbers Num;

    private android_backBT backbt;

    public GameObject energyBar;
	public Color stroll;
	public Color strollUp;
	public Color strollEnergyUp;
	private Color strollLerp;

	private SavingGame save;

	/// <summary>
	/// Stars collected toward the next coin mode, 0 to 3; starUp resets it to 0 on reaching 3.
	/// </summary>
	public int starBar;
	public float energy;
	public int lv;
	/// <summary>
	/// Copy of lv capped at 8, used as the index into stageSetting's bomb tables.
	/// </summary>
	public int lv2;

    public Transform usedItem;

	private bool gameovered;
	private bool energyup;
	private bool revert;
	/// <summary>
	/// The first death offers a revive; later deaths go straight to game over.
	/// </summary>
	private bool firstDie = true;
	private BGMChange bgmChange;

	/// <summary>
	/// True while the bar drains after a level-up; it keeps the tint and the six-second timer from
	/// restarting.
	/// </summary>
	public bool energyLVup;
	public bool changing;
	public bool paternover;
	public bool paternAppear;

	public int energyLV;

	private GameObject strollObj;

    public Scrollbar scrollbar;

	void Start () {

		sound = GetComponent<AudioSource>();
        soundVolume = sound.volume;

        backbt = GameObject.Find("setting").GetComponent<android_backBT>();
        bgmChange = GameObject.Find("BG/BG").GetComponent<BGMChange>();
        // The energy bar's parent; its child 2 holds the numbers component, and reviveDelay keeps
        // only its first three children.
        strollObj = energyBar.transform.parent.gameObject;
        XX = GameObject.Find("X2");
        cmr = GameObject.Find("Main Camera");
		monster = GameObject.Find("monster");
		screenFlash = GameObject.Find("Canvas").transform.GetChild(0).gameObject;
		healthNum = GameObject.Find("Canvas/health");
        starNum = GameObject.Find("Canvas/Star");
        Num = strollObj.transform.GetChild(2).GetComponent<numbers>();
        
        LV = cmr.GetComponent<changeLV>();
		mt = energyBar.GetComponent<Renderer>().material;
		ST = GameObject.Find("monster").GetComponent<stageSetting>();
		setting = GameObject.Find("setting").GetComponent<setting>();

        type = setting.X2type;

        newCubeUI = GameObject.Find("MonsterUI");

		save = GameObject.Find ("Canvas").GetComponent<SavingGame> ();

        // Each board type sets board scale, camera size and positions for monster children 0 to 8:
        // 0 to 3 sit on four sides at height -1.2, 4 to 7 repeat those sides at -1.3, and 8 sits
        // near the centre. Higher types spread them wider, e.g. type 5 uses 4 or -5 with scale 125
        // and camera size 4, type 2 uses 3 or -2.5 with scale 50.
        if (type == 5) {
            transform.position = new Vector3(0.72f, -1.5f, 0.72f);
            transform.localScale = new Vector3(125f, 125f, 125f);
            cmr.GetComponent<Camera>().orthographicSize = 4f;
            
            XX.transform.GetChild(2).gameObject.SetActive(true);
            XX.transform.GetChild(1).gameObject.SetActive(true);
            monster.transform.GetChild(0).position = new Vector3(4f, -1.2f, 0f);
            monster.transform.GetChild(1).position = new Vector3(0f, -1.2f, 4f);
            monster.transform.GetChild(2).position = new Vector3(-5f, -1.2f, 0f);
            monster.transform.GetChild(3).position = new Vector3(0f, -1.2f, -5f);
            monster.transform.GetChild(4).position = new Vector3(4f, -1.3f, 0f);
            monster.transform.GetChild(5).position = new Vector3(0f, -1.3f, 4f);
            monster.transform.GetChild(6).position = new Vector3(-5f, -1.3f, 0f);
            monster.transform.GetChild(7).position = new Vector3(0f, -1.3f, -5f);
            monster.transform.GetChild(8).position = new Vector3(-0.5f, -1.2f, -0.5f);
        }
        if (type == 4)
        {
            transform.position = new Vector3(0.72f, -1.5f, 0.72f);
            transform.localScale = new Vector3(100f, 100f, 100f);
            cmr.GetComponent<Camera>().orthographicSize = 3.4f;
            
            XX.transform.GetChild(1).gameObject.SetActive(true);
            monster.transform.GetChild(0).position = new Vector3(3.7f, -1.2f, 0f);
            monster.transform.GetChild(1).position = new Vector3(0f, -1.2f, 3.7f);
            monster.transform.GetChild(2).position = new Vector3(-4.2f, -1.2f, 0f);
            monster.transform.GetChild(3).position = new Vector3(0f, -1.2f, -4.2f);
            monster.transform.GetChild(4).position = new Vector3(3.7f, -1.3f, 0f);
            monster.transform.GetChild(5).position = new Vector3(0f, -1.3f, 3.7f);
            monster.transform.GetChild(6).position = new Vector3(-4.2f, -1.3f, 0f);
            monster.transform.GetChild(7).position = new Vector3(0f, -1.3f, -4.2f);
            monster.transform.GetChild(8).position = new Vector3(-0.25f, -1.2f, -0.25f);
        }
        if (type == 3)
        {
            transform.position = new Vector3(0.72f, -1.5f, 0.72f);
            transform.localScale = new Vector3(75f, 75f, 75f);
            cmr.GetComponent<Camera>().orthographicSize = 2.9f;
            
            monster.transform.GetChild(0).position = new Vector3(3.4f, -1.2f, 0f);
            monster.transform.GetChild(1).position = new Vector3(0f, -1.2f, 3.4f);
            monster.transform.GetChild(2).position = new Vector3(-3.4f, -1.2f, 0f);
            monster.transform.GetChild(3).position = new Vector3(0f, -1.2f, -3.4f);
            monster.transform.GetChild(4).position = new Vector3(3.4f, -1.3f, 0f);
            monster.transform.GetChild(5).position = new Vector3(0f, -1.3f, 3.4f);
            monster.transform.GetChild(6).position = new Vector3(-3.4f, -1.3f, 0f);
            monster.transform.GetChild(7).position = new Vector3(0f, -1.3f, -3.4f);
            monster.transform.GetChild(8).position = new Vector3(0f, -1.2f, 0f);
        }
        if (type == 2)
        {
            transform.position = new Vector3(0.72f, -1.5f, 0.72f);
            transform.localScale = new Vector3(50f, 50f, 50f);
            cmr.GetComponent<Camera>().orthographicSize = 2.5f;
            
            XX.transform.GetChild(0).gameObject.SetActive(false);
            monster.transform.GetChild(0).position = new Vector3(3f, -1.2f, 0f);
            monster.transform.GetChild(1).position = new Vector3(0f, -1.2f, 3f);
            monster.transform.GetChild(2).position = new Vector3(-2.5f, -1.2f, 0f);
            monster.transform.GetChild(3).position = new Vector3(0f, -1.2f, -2.5f);
            monster.transform.GetChild(4).position = new Vector3(3f, -1.3f, 0f);
            monster.transform.GetChild(5).position = new Vector3(0f, -1.3f, 3f);
            monster.transform.GetChild(6).position = new Vector3(-2.5f, -1.3f, 0f);
            monster.transform.GetChild(7).position = new Vector3(0f, -1.3f, -2.5f);
            monster.transform.GetChild(8).position = new Vector3(0.25f, -1.2f, 0.25f);
        }
        

        // The bar starts at 0.1, which the resize code turns into a height of 0.033.
        energy = 0.1f;

       
        // timeScale is global and outlives scene loads, so this clears any pause left by an
        // earlier screen.
        Time.timeScale = 1;
	}

	
	void Update () {

		if (!gameovered && health <= 0) {

            // First death: open the revive offer, pause, empty the bar and store this run's best
            // combo and level (lv + 1) per difficulty now, since skipRevive does not store them
            // again.
            if (firstDie) {
                reviveUI.SetActive(true);
                Time.timeScale = 0;
                energyBar.transform.localScale = new Vector3(energyBar.transform.localScale.x, 0, energyBar.transform.localScale.z);
                gameovered = true;
                firstDie = false;

                setting.maxCombo[setting.difficultType] = maxcombo;
                setting.maxLevel[setting.difficultType] = lv + 1;
                backbt.backType = 0;
            } else
            {
                gameOverUI.SetActive(true);
                backbt.backType = 0;
                // The first child of MonsterUI, when there is one, is shown with the results; type
                // 4 also shrinks MonsterUI.
                if (newCubeUI.transform.childCount > 0)
                {
                    newCubeUI.transform.GetChild(0).gameObject.SetActive(true);
                    if (type == 4)
                    {
                        newCubeUI.transform.localScale = new Vector3(0.0048f, 0.0048f, 0.0048f);
                    }
                }
                overLV.text = "" + (lv + 1);
                overLVS.text = "" + (lv + 1);
                overCombo.text = "" + maxcombo;

                setting.maxCombo[setting.difficultType] = maxcombo;
                setting.maxLevel[setting.difficultType] = lv + 1;

                // Bonus coins scale with the level reached: type 3 pays (lv + 1) × 2 and type 4
                // pays (lv + 1) × 3, so lv 4 gives 10 or 15 coins. Other types add no coins and
                // leave the bonus texts as they were.
                if (type == 3)
                {
                    LVBonus = (lv + 1) * 2;
                    overBonus.text = "" + LVBonus;
                    bonusText.text = "X2";
                    setting.money += LVBonus;

                }
                if (type == 4)
                {
                    LVBonus = (lv + 1) * 3;
                    overBonus.text = "" + LVBonus;
                    bonusText.text = "X3";
                    setting.money += LVBonus;

                }
                // Coins and records are saved before time is paused.
                save.SaveGame();
                Time.timeScale = 0;
                energyBar.transform.localScale = new Vector3(energyBar.transform.localScale.x, 0, energyBar.transform.localScale.z);
                gameovered = true;
            }
		}

		// Pulse counted in frames: t2 rises to 7 while Lerp's factor clamps at 1, then falls below
		// 0, so the flash lasts about fifteen frames at any speed.
		if (energyup) {
			if (!revert) {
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

		// A full bar runs in phases: while energyLVup is false, t tints the bar over about 20
		// frames and t3 counts toward the six-second mark; the level-up then runs once; after that
		// t counts down and shrinks the bar until the reset below.
		if (energy >= 1) {
			if (!energyLVup) {
                t3 += 1 * Time.deltaTime;
                if (t3 > 6) {
					paternover = true;
				}
				if (t <= 20) {
					t += 1;
					strollLerp = Color.Lerp (stroll, strollUp, t / 20f);
					mt.SetColor ("_Color", strollLerp);
					energyBar.transform.GetChild (0).gameObject.SetActive (true);
					if (!paternAppear)
					{
						paternAppear = true;
					}
				}
			}
			// lv has no cap, and the music change fires only on the step where lv becomes exactly
			// 8.
			if (paternover) {
				lv += 1;
				if(lv == 8)
				{
					bgmChange.change ();
				}

				// lv2 stops at 8, so bombSpace and bombWallSpace are read at most at index 8 and
				// need nine entries.
				if (lv2 < 8) {
					lv2 += 1;
				}


				LV.LVup ();
				ST.bombs = ST.bombSpace [lv2];
				ST.bombWalls = ST.bombWallSpace [lv2];

				paternAppear = false;

				LVtext.text = "" + (lv + 1);
                LVtextS.text = "" + (lv + 1);
				changing = true;
				ST.coinMode = false;

				mt.SetColor ("_Color", stroll);

                // Each used item's second child is expected to carry an Items component, which is
                // told that a level has passed.
                for (int a = 0; a < usedItem.childCount; a++)
                {
                    itemScript = usedItem.GetChild(a).GetChild(1).GetComponent<Items>();
                    itemScript.ItemTimes();
                }

                t3 = 0;

                // Hides star icons from index 2 down to starBar, e.g. starBar 1 hides icons 2 and
                // 1 and keeps icon 0; starBar 0 hides all three; starBar 3 hides none.
                for(int a = 2; a > starBar - 1; a--)
                {
                    starNum.transform.GetChild(a).gameObject.SetActive(false);
                }

				energyLVup = true;
				paternover = false;
			}

			// t starts near 21 and drops 20 per game second, so the drain takes about a second;
			// Lerp clamps t/20 above 1, so the bar holds full height 0.33 briefly before shrinking
			// toward 0.033.
			if (t > 0) {
				if (energyLVup) {
					t -= 20f * Time.deltaTime;
					energyBar.transform.localScale = Vector3.Lerp(new Vector3(0.9f, 0.033f, 0.9f), new Vector3(0.9f, 0.33f, 0.9f),  t / 20f);
					strollLerp = Color.Lerp (stroll, strollUp, t / 20f);
					mt.SetColor ("_Color", strollLerp);
				}

			} else {
				// When t reaches zero, energy resets to 0.1, the bar to height 0.033 and its first
				// child is hidden, ending the full-bar cycle.
				energyLVup = false;
				t = 0;
				energy = 0.1f;
				energyBar.transform.localScale = new Vector3 (energyBar.transform.localScale.x, energy * 0.33f, energyBar.transform.localScale.z);
				energyBar.transform.GetChild (0).gameObject.SetActive (false);
			}
		}

		// maxcombo keeps the highest floored value that times has reached.
		if (times > maxcombo) {
			maxcombo = Mathf.FloorToInt (times);
		}

        // Clicks on end screens play the clip at the setting's sound level times the AudioSource
        // volume captured in Start.
        if (gameovered && Input.GetMouseButtonUp(0)) {
            sound.volume = setting.soundValue * soundVolume;
            sound.PlayOneShot(clip);
        }
	}

    /// <summary>
    /// Realtime wait because timeScale is 0 here; a scaled wait would not finish while paused.
    /// After 0.8 s the game resumes.
    /// </summary>
    IEnumerator time()
    {
        yield return new WaitForSecondsRealtime(0.8f);
        Time.timeScale = 1;
    }

    /// <summary>
    /// In coin mode the bar fills at coinModeEnergy per second; Time.deltaTime inside FixedUpdate
    /// yields the fixed step. Filling stops at 1, which hands over to the full-bar path in Update.
    /// </summary>
    void FixedUpdate () {
       
		if (ST.coinMode && energy < 1) {
			energy += coinModeEnergy * Time.deltaTime;
			energyBar.transform.localScale = new Vector3 (energyBar.transform.localScale.x, energy * 0.33f, energyBar.transform.localScale.z);
		}
	}

	/// <summary>
	/// Only starts the colour pulse when the bar is below full; energy itself is not changed here.
	/// </summary>
	public void energyUp()
	{
		if (energy < 1) {
			revert = false;
			energyup = true;
		}
	}

	/// <summary>
	/// After the decrement, health indexes the icon to hide and health - 1 the icon to show, e.g. 3
	/// → 2 hides child 2 and shows child 1, so one icon stays lit for the current count. Every used
	/// item then gets EXover.
	/// </summary>
	public void healthdown()
	{
		health -= 1;
		healthNum.transform.GetChild (health).gameObject.SetActive (false);
		if(health > 0)
		{
			healthNum.transform.GetChild (health-1).gameObject.SetActive (true);
		}

        for (int a = 0; a < usedItem.childCount; a++)
        {
            itemScript = usedItem.GetChild(a).GetChild(1).GetComponent<Items>();
            itemScript.EXover();
        }
    }

	/// <summary>
	/// Mirror of healthdown: 2 → 3 hides child 1 and shows child 2; it expects health of at least 1
	/// beforehand so both indexes are valid.
	/// </summary>
	public void healthup()
	{
		health += 1;
		healthNum.transform.GetChild(health-2).gameObject.SetActive (false);
		healthNum.transform.GetChild(health-1).gameObject.SetActive (true);
	}

	public void starUp()
	{
		starBar += 1;
		starNum.transform.GetChild(starBar-1).gameObject.SetActive (true);
		if (starBar == 3) {
            // If the bar was already full, the pending level-up is cancelled: tint, timers and
            // energy go back to the start, and one monster child is enabled, 9 to 12 when
            // ST.bombWalls is 0, else 0 to 3, since Random.Range with ints excludes the upper
            // bound.
            if (energy >= 1) {
                t = 0;
                mt.SetColor("_Color", stroll);
                t3 = 0;
                paternAppear = false;
                energy = 0.1f;
                energyBar.transform.localScale = new Vector3(energyBar.transform.localScale.x, energy * 0.33f, energyBar.transform.localScale.z);
                if (ST.bombWalls == 0)
                {
                    monster.transform.GetChild(Random.Range(9, 13)).gameObject.SetActive(true);
                } else
                {
                    monster.transform.GetChild(Random.Range(0, 4)).gameObject.SetActive(true);
                }
            }
            // Flash and pause; time() resumes play after 0.8 real seconds.
            screenFlash.SetActive(true);
            Time.timeScale = 0;
            energyBar.transform.GetChild(0).gameObject.SetActive(true);

            starBar = 0;


            // Rate that closes the gap to full in four seconds, e.g. energy 0.1 gives 0.225 per
            // second.
            coinModeEnergy = (1 - energy) / 4f;
            ST.coinMode = true;
            
            StartCoroutine(time());
        }
	}

    /// <summary>
    /// Runs while paused, so the wait is realtime. It removes strollObj children after index 2 and
    /// monster children after index 12, disables monster children 0 to 12, enables one of 0 to 3,
    /// and resumes with one health and icon 0 lit.
    /// </summary>
    IEnumerator reviveDelay() {
        yield return new WaitForSecondsRealtime(0.5f);

        for (int a = strollObj.transform.childCount - 1; a > 2; a--)
        {
            Destroy(strollObj.transform.GetChild(a).gameObject);
        }
        for (int a = monster.transform.childCount - 1; a > 12; a--)
        {
            Destroy(monster.transform.GetChild(a).gameObject);
        }

        for(int a = 0; a < 13; a++)
        {
            monster.transform.GetChild(a).gameObject.SetActive(false);
        }
        monster.transform.GetChild(Random.Range(0, 4)).gameObject.SetActive(true);
        reviveUI.SetActive(false);
        Num.revive();
        health = 1;
        healthNum.transform.GetChild(0).gameObject.SetActive(true);
        backbt.backType = 3;
        gameovered = false;
        Time.timeScale = 1;
    }

    public void revive() {
        StartCoroutine(reviveDelay());
    }

    /// <summary>
    /// Shows the same results as a second death in Update, but keeps maxCombo and maxLevel as
    /// stored at the first death and leaves time paused from then.
    /// </summary>
    public void skipRevive()
    {
        reviveUI.SetActive(false);
        gameOverUI.SetActive(true);
        if (newCubeUI.transform.childCount > 0)
        {
            newCubeUI.transform.GetChild(0).gameObject.SetActive(true);
            if (type == 4)
            {
                newCubeUI.transform.localScale = new Vector3(0.0048f, 0.0048f, 0.0048f);
            }
        }
        overLV.text = "" + (lv + 1);
        overLVS.text = "" + (lv + 1);
        overCombo.text = "" + maxcombo;

        if (type == 3)
        {
            LVBonus = (lv + 1) * 2;
            overBonus.text = "" + LVBonus;
            bonusText.text = "X2";
            setting.money += LVBonus;

        }
        if (type == 4)
        {
            LVBonus = (lv + 1) * 3;
            overBonus.text = "" + LVBonus;
            bonusText.text = "X3";
            setting.money += LVBonus;

        }
        save.SaveGame();
    }

    public void to() {
        // Maps scrollbar.value 0..1 to board type 2..5, e.g. 0.34 → 3.02 → 3; Mathf.RoundToInt
        // sends halves to even, so 0.5 → 3.5 → 4.
        type = Mathf.RoundToInt(scrollbar.value * 3 + 2);
        // Same layouts as Start, but each branch also switches X2 children on or off so those of
        // the previously shown type are cleared; type 5 here enables only child 2.
        if (type == 5)
        {
            transform.position = new Vector3(0.72f, -1.5f, 0.72f);
            transform.localScale = new Vector3(125f, 125f, 125f);
            cmr.GetComponent<Camera>().orthographicSize = 4f;

            XX.transform.GetChild(2).gameObject.SetActive(true);
            monster.transform.GetChild(0).position = new Vector3(4f, -1.2f, 0f);
            monster.transform.GetChild(1).position = new Vector3(0f, -1.2f, 4f);
            monster.transform.GetChild(2).position = new Vector3(-5f, -1.2f, 0f);
            monster.transform.GetChild(3).position = new Vector3(0f, -1.2f, -5f);
            monster.transform.GetChild(4).position = new Vector3(4f, -1.3f, 0f);
            monster.transform.GetChild(5).position = new Vector3(0f, -1.3f, 4f);
            monster.transform.GetChild(6).position = new Vector3(-5f, -1.3f, 0f);
            monster.transform.GetChild(7).position = new Vector3(0f, -1.3f, -5f);
            monster.transform.GetChild(8).position = new Vector3(-0.5f, -1.2f, -0.5f);
        }
        if (type == 4)
        {
            transform.position = new Vector3(0.72f, -1.5f, 0.72f);
            transform.localScale = new Vector3(100f, 100f, 100f);
            cmr.GetComponent<Camera>().orthographicSize = 3.4f;

            XX.transform.GetChild(1).gameObject.SetActive(true);
            XX.transform.GetChild(2).gameObject.SetActive(false);
            monster.transform.GetChild(0).position = new Vector3(3.7f, -1.2f, 0f);
            monster.transform.GetChild(1).position = new Vector3(0f, -1.2f, 3.7f);
            monster.transform.GetChild(2).position = new Vector3(-4.2f, -1.2f, 0f);
            monster.transform.GetChild(3).position = new Vector3(0f, -1.2f, -4.2f);
            monster.transform.GetChild(4).position = new Vector3(3.7f, -1.3f, 0f);
            monster.transform.GetChild(5).position = new Vector3(0f, -1.3f, 3.7f);
            monster.transform.GetChild(6).position = new Vector3(-4.2f, -1.3f, 0f);
            monster.transform.GetChild(7).position = new Vector3(0f, -1.3f, -4.2f);
            monster.transform.GetChild(8).position = new Vector3(-0.25f, -1.2f, -0.25f);
        }
        if (type == 3)
        {
            transform.position = new Vector3(0.72f, -1.5f, 0.72f);
            transform.localScale = new Vector3(75f, 75f, 75f);
            cmr.GetComponent<Camera>().orthographicSize = 2.9f;

            XX.transform.GetChild(0).gameObject.SetActive(true);
            XX.transform.GetChild(1).gameObject.SetActive(false);
            monster.transform.GetChild(0).position = new Vector3(3.4f, -1.2f, 0f);
            monster.transform.GetChild(1).position = new Vector3(0f, -1.2f, 3.4f);
            monster.transform.GetChild(2).position = new Vector3(-3.4f, -1.2f, 0f);
            monster.transform.GetChild(3).position = new Vector3(0f, -1.2f, -3.4f);
            monster.transform.GetChild(4).position = new Vector3(3.4f, -1.3f, 0f);
            monster.transform.GetChild(5).position = new Vector3(0f, -1.3f, 3.4f);
            monster.transform.GetChild(6).position = new Vector3(-3.4f, -1.3f, 0f);
            monster.transform.GetChild(7).position = new Vector3(0f, -1.3f, -3.4f);
            monster.transform.GetChild(8).position = new Vector3(0f, -1.2f, 0f);
        }
        if (type == 2)
        {
            transform.position = new Vector3(0.72f, -1.5f, 0.72f);
            transform.localScale = new Vector3(50f, 50f, 50f);
            cmr.GetComponent<Camera>().orthographicSize = 2.5f;

            XX.transform.GetChild(0).gameObject.SetActive(false);
            monster.transform.GetChild(0).position = new Vector3(3f, -1.2f, 0f);
            monster.transform.GetChild(1).position = new Vector3(0f, -1.2f, 3f);
            monster.transform.GetChild(2).position = new Vector3(-2.5f, -1.2f, 0f);
            monster.transform.GetChild(3).position = new Vector3(0f, -1.2f, -2.5f);
            monster.transform.GetChild(4).position = new Vector3(3f, -1.3f, 0f);
            monster.transform.GetChild(5).position = new Vector3(0f, -1.3f, 3f);
            monster.transform.GetChild(6).position = new Vector3(-2.5f, -1.3f, 0f);
            monster.transform.GetChild(7).position = new Vector3(0f, -1.3f, -2.5f);
            monster.transform.GetChild(8).position = new Vector3(0.25f, -1.2f, 0.25f);
        }
    }
}
