/*
 * Drives one item in the teach stage, with monsters, energy and bombs told apart by tag. Items
 * slide forward at the stage speed. When an item touches the catcher, it is re-parented to it and
 * flies off, updating catch counts, energy, combo and health on groundTeach and TeachState. Items
 * that leave the ground uncaught count as misses, and uncaught items shrink away once a pattern
 * appears.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class teachMonster : MonoBehaviour {
    private Animator bombCatched;
    public bool catched;
    private bool moving;
    private bool explosion;
    private bool outborder;
    public bool jumping;
    private float t;
    private float soundVolume;
    private groundTeach GD;
    private stageSetting ST;
    private setting setting;
    private TeachState state;
    public bool tall;

    private AudioSource sound;

    public AudioClip up;
    private Material mt;
    public GameObject miss;
    public Color[] energy;
    public Color[] innerEnergy;
    private Color bright;

    private numbersT numbers;
    // Use this for initialization

    void Start() {
        sound = GetComponent<AudioSource>();
        soundVolume = sound.volume;
        numbers = GameObject.Find("stroll/numbers").GetComponent<numbersT>();
        GD = GameObject.Find("ground").GetComponent<groundTeach>();
        ST = GameObject.Find("monster").GetComponent<stageSetting>();
        state = GameObject.Find("monster").GetComponent<TeachState>();
        setting = GameObject.Find("setting").GetComponent<setting>();
        bombCatched = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Animator>();
        // Energy items tint the emission of two child renderers with colors picked by the current
        // energy level; the first child gets a much stronger intensity factor than the second.
        if (gameObject.CompareTag("energy")) {
            bright = innerEnergy[GD.energyLV] * Mathf.LinearToGammaSpace(36);
            mt = transform.GetChild(0).GetComponent<Renderer>().material;
            mt.SetColor("_EmissionColor", bright);
            bright = energy[GD.energyLV] * Mathf.LinearToGammaSpace(4);
            mt = transform.GetChild(1).GetComponent<Renderer>().material;
            mt.SetColor("_EmissionColor", bright);
        }
    }
    void FixedUpdate() {
        // Uncaught items move at speed[lv] times itemspeed and are removed at once while the
        // ground is changing.
        if (!catched) {
            if (!GD.changing) {
                transform.Translate(Vector3.forward * ST.speed[GD.lv] * ST.itemspeed * Time.deltaTime);
            } else {
                Destroy(transform.gameObject);
            }
        }


        // After a catch, t grows by 24 per second. Up to t = 4 (about 1/6 s), the item eases to
        // its slot on the catcher and, unless tall, rotates flat. From t = 12 (half a second), it
        // speeds off up or back at (t - 12) units per second.
        if (moving) {
            t += 24 * Time.deltaTime;
            if (t <= 4) {
                transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(0, -0.046f, 0), t / 4);
                if (!tall) {
                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(90f, -90f, 0f)), t / 4);
                }
            }
            if (t >= 12) {
                if (tall) {
                    transform.Translate(Vector3.up * (t - 12) * Time.deltaTime);
                } else {
                    transform.Translate(Vector3.back * (t - 12) * Time.deltaTime);
                }
            }

            if (gameObject.CompareTag("bomb")) {
                // explosion makes the bomb penalty apply once: it sets the camera animator's
                // bombcatched bool, costs one health, and resets combo, energy level and bonus.
                if (transform.position.y >= 0.5f && !explosion) {
                    bombCatched.SetBool("bombcatched", true);
                    GD.healthdown();
                    explosion = true;
                    GD.times = 0;
                    GD.energyLV = 0;
                    GD.bonus = 1f;
                }
            }
            // Items are removed above height 5, and bombs clear the camera bool as they go.
            if (transform.position.y > 5) {
                Destroy(transform.gameObject);
                if (gameObject.CompareTag("bomb"))
                    bombCatched.SetBool("bombcatched", false);
            }
        }

        // While a pattern shows, uncaught items drop their animator and shrink by 1.1 each physics
        // step. From unit scale (magnitude about 1.73), reaching 0.5 and being destroyed takes 14
        // steps.
        if (GD.paternAppear && !moving) {
            Destroy(transform.GetComponent<Animator>());
            transform.localScale /= 1.1f;
            if (transform.localScale.magnitude <= 0.5f)
                Destroy(transform.gameObject);
        }

        // A jumping item is stopped at height -1.8 and held there with gravity and velocity off.
        if(jumping){
            if(transform.position.y < -1.8f){
                transform.position = new Vector3(transform.position.x, -1.8f, transform.position.z);
                transform.GetComponent<Rigidbody>().useGravity = false;
                transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                jumping = false;
            }
        }

    }

    void Update() {
        // After a miss, the camera bool is cleared once ten frames have passed.
        if (outborder) {
            t++;
            if (t >= 10) {
                bombCatched.SetBool("bombcatched", false);
                outborder = false;
            }
        }
    }

    void OnTriggerEnter(Collider other) {
        // Removing the rigidbody and collider below stops further trigger events, so each item is
        // counted once.
        if (other.gameObject.CompareTag("stroll")) {
            state.catchedNum += 1;
            Destroy(transform.GetComponent<Animator>());
            GD.paternover = false;
            if (!sound.isPlaying) {
                // The volume is the inspector volume scaled by the player's sound setting. The
                // clip is skipped if this source is already playing.
                sound.volume = setting.soundValue * soundVolume;
                sound.PlayOneShot(up);
            }
            transform.SetParent(other.transform);
            Destroy(transform.GetComponent<Rigidbody>());
            Destroy(transform.GetComponent<BoxCollider>());
            if (gameObject.CompareTag("monster")) {
                setting.coughtMonster[0] += 1;
                GD.times += 1;
                numbers.updateNumber();
            }
            if (gameObject.CompareTag("energy")) {
                GD.energyUp();
                // Each energy item adds bonus / passEnergy[lv]; for example, passEnergy 10 and
                // bonus 1 give 0.1. The bar height is energy times 0.33, capped at 0.33, and
                // energy above 1 starts the pattern.
                GD.energy += 1 / ST.passEnergy[GD.lv] * GD.bonus;
                if (GD.energy < 1) {
                    GD.energyBar.transform.localScale = new Vector3(GD.energyBar.transform.localScale.x, GD.energy * 0.33f, GD.energyBar.transform.localScale.z);
                } else {
                    GD.energyBar.transform.localScale = new Vector3(GD.energyBar.transform.localScale.x, 0.33f, GD.energyBar.transform.localScale.z);
                }
                GD.times += 1;
                numbers.updateNumber();
                if (GD.energy > 1) {
                    GD.paternAppear = true;
                }

            }
            moving = true;
            catched = true;
        }

    }

    void OnTriggerExit(Collider other) {
        if (gameObject.CompareTag("monster") || gameObject.CompareTag("energy")) {
            // A monster or energy item leaving the ground while no pattern shows is a miss: it
            // costs one health and spawns a miss marker half a unit above the item.
            if (!GD.paternAppear && other.gameObject.CompareTag("ground")) {
                outborder = true;
                GD.healthdown();
                Instantiate(miss, new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z), Quaternion.Euler(new Vector3(40, 45, 0)), transform.parent);
                bombCatched.SetBool("bombcatched", true);
            }
        }
        if (other.gameObject.CompareTag("border"))
            Destroy(transform.gameObject);
        // Any item leaving the ground adds to unCatched, whatever its tag.
        if (other.gameObject.CompareTag("ground")) {
            state.unCatched += 1;
        }
        // Non-bomb items leaving the ground outside a pattern also reset combo, energy level and
        // bonus.
        if (other.gameObject.CompareTag("ground") && !gameObject.CompareTag("bomb") && !GD.paternAppear) {
            GD.times = 0;
            GD.energyLV = 0;
            GD.bonus = 1;
        }
    }
}
