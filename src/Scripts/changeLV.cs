/*
 * Animates a level change. LVup moves XX under child 1 of ground, hides stroll/mask, activates
 * BG[lv + 2] and sets changing, and FixedUpdate then runs the transition over 80 fixed steps.
 * During it BGall slides one 7.5-unit slot along x and one monster child is activated. At the end
 * everything snaps into place, XX is restored, BG entries are swapped and changing is cleared.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class changeLV : MonoBehaviour {
	GameObject XX;
	Animator bombCatched;
	GameObject monster;
	Animation ani;
	ground GD;
	GameObject strollMask;
	public bool changing;
	public GameObject[] flyObj;
	public GameObject[] BG;
	GameObject BGall;
	public GameObject bg8;
	public Color lvStart;
	public Color lvEnd;
	public Color caStart;
	public Color caEnd;
	public Light lt;
	public Color ltStart;
	public Color ltEnd;
	Color ambiLerp;
	Color caLerp;
	Color ltLerp;
	float t;
	stageSetting ST;
	public bool startLV;
	// Use this for initialization
	void Start () {
		
		XX = GameObject.Find ("X2");
		GD = GameObject.Find ("ground").GetComponent<ground> ();
		ani = GameObject.Find ("ground/mesh").GetComponent<Animation> ();
		BGall = GameObject.Find ("BG/BG");
		strollMask = GameObject.Find ("stroll/mask");
		bombCatched = gameObject.GetComponent<Animator> ();
		monster = GameObject.Find ("monster");
		ST = monster.GetComponent<stageSetting> ();
	}

	void FixedUpdate () {
		
		if (changing == true) {
			
		
			// t counts fixed steps, not seconds: 80 steps take 1.6 s at the default 0.02 s step.
			if (t < 80) {
				t++;
					// For lv 3, x goes from 15 to 22.5 and reaches 18.75 at t 40.
					BGall.transform.position = Vector3.Lerp (new Vector3 ((GD.lv - 1) * 7.5f , -6.51f , 0), new Vector3 (GD.lv * 7.5f, -6.51f,0), (t / 80));
				if(t <= 20 && t > 10){
					GD.changing = false;
				}
				if (t > 20) {
					if (startLV == false) {
						if (ST.bombWalls == 0) {
							// The int Random.Range excludes its max, giving children 9 to 12 when
							// ST.bombWalls is 0 and 0 to 3 otherwise; startLV makes this fire
							// once.
							monster.transform.GetChild (Random.Range (9, 13)).gameObject.SetActive (true);
						} else {
							monster.transform.GetChild (Random.Range (0, 4)).gameObject.SetActive (true);
						}
						startLV = true;
					}
				}
			} else {
				
				// Ensures at least one of children 0 to 3 is active when the transition ends.
				if (monster.transform.GetChild (0).gameObject.activeSelf == false && monster.transform.GetChild (1).gameObject.activeSelf == false && monster.transform.GetChild (2).gameObject.activeSelf == false && monster.transform.GetChild (3).gameObject.activeSelf == false) {
					monster.transform.GetChild (Random.Range (0, 4)).gameObject.SetActive (true);
				}
				BGall.transform.position = new Vector3 (GD.lv * 7.5f, -6.51f, 0);
				XX.transform.SetParent (null);
				XX.transform.rotation = Quaternion.Euler (new Vector3 (0, -90, 0));
				XX.transform.position = new Vector3 (-0.2014f, -1.5476f, -0.247f);
				strollMask.SetActive (true);
				// Below lv 8 the next flyObj is shown and BG[lv - 1] is destroyed, and from lv 6 a
				// bg8 copy is also added under BGall's child 7. From lv 8 on, each change adds one
				// copy and destroys child 7's second child.
				if (GD.lv < 8) {
					
					flyObj [GD.lv].SetActive (true);
					Destroy (BG [GD.lv - 1]);
					if (GD.lv >= 6) {
						Instantiate (bg8,new Vector3(-14.3f,-6.51f,0),Quaternion.Euler(new Vector3(0,-90,0)),BGall.transform.GetChild(7));
					}
				} else {
					if(GD.lv == 8){
						Destroy (BG [GD.lv - 1]);
					}
					Instantiate (bg8,new Vector3(-14.3f,-6.51f,0),Quaternion.Euler(new Vector3(0,-90,0)),BGall.transform.GetChild(7));
					Destroy (BGall.transform.GetChild(7).GetChild(1).gameObject);

				}
				changing = false;
				t = 0;
		
				bombCatched.cullingMode = AnimatorCullingMode.AlwaysAnimate;
				startLV = false;
				
			}

		
	}

	}
	public void LVup(){
		XX.transform.SetParent (GameObject.Find("ground").transform.GetChild (1));
		strollMask.SetActive (false);
		if (GD.lv < 7) {
			BG [GD.lv + 2].SetActive (true);
		}
		changing = true;
		ani.Play ("BGdinersor");
		bombCatched.cullingMode = AnimatorCullingMode.CullCompletely;
	}
}
