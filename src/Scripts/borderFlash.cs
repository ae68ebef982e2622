/*
 * Flashes this mesh when a monster-tagged collider enters, unless GD.energyLVup is true or the
 * cooldown f is still running. A monster entering while parent is active, or one carrying
 * feedbackObj, starts a 5-second cooldown instead.
 */
using UnityEngine;

public class borderFlash : MonoBehaviour {
	ground GD;
	private Material  mt;
	float t;
	public float f;
	bool flash;
	Color colorLerp;
	public GameObject parent;
	public Color Hight;
	public Color end;

	// Use this for initialization
	void Start () {
		GD = GameObject.Find ("ground").GetComponent<ground>();
		mt = GetComponent<Renderer>().material;
	}
	
	// Update is called once per frame
	void Update () {
		if (flash == true) {
			
			if (t > 0) {
				t -= 1 * Time.deltaTime;
			
				// t runs from 1 down to 0, so the tint fades from Hight to end over one second
				// before the mesh hides.
				colorLerp = Color.Lerp (end, Hight, t);
				mt.SetColor ("_TintColor", colorLerp);
			} else {
				flash = false;
				GetComponent<MeshRenderer> ().enabled = false;
			}
		}
	
		if (f > 0) {
			f -= 1 * Time.deltaTime;
		}
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.CompareTag ("monster") && GD.energyLVup == false && f <= 0 ) {
			if (parent.activeSelf == false && (other.GetComponent<feedbackObj> () == null)) {
				flash = true;
				t = 1;
				GetComponent<MeshRenderer> ().enabled = true;
			}else{
				f = 5;
			}
		}
	}


}
