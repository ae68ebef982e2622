/*
 * Animates one decorative farm monster on the menu. Start spawns the model chosen by
 * setting.farmMonster[Num], strips its gameplay components and gives it a menu animator
 * controller; changeSkin repeats this. Update runs a state machine on animationType: idle counts
 * cycles, then jump, rotate or move plays until the animator is back in MMidle. Trigger tags steer
 * the monster back inside or away from others.
 */
using UnityEngine;

public class menuAI : MonoBehaviour {
    public int Num;
    Animator ani;
    bool played;
    /// <summary>
    /// 0 idle, 1 jump, 2 rotate, 3 move, 5 turn and walk back after leaving the border.
    /// </summary>
    int animationType;
    /// <summary>
    /// Grows by 24 per second in states 0 and 5, where 18 is 0.75 s, but by one per frame in states
    /// 1 to 3.
    /// </summary>
    float t;
    int LRrotate;
    int idleTimes;
    public GameObject[] monsters;
    GameObject monster;
    public RuntimeAnimatorController anic;
    setting setting;



    void Start() {
        setting = GameObject.Find("setting").GetComponent<setting>();
        // -1 means this slot has no monster; the object is hidden, so Update never runs for it.
        if(setting.farmMonster[Num] == -1) {
            transform.gameObject.SetActive(false);
        }
        else {
            // The new model is added as the last child of the first child, so index 1 finds it
            // when one placeholder was there before.
            Instantiate(monsters[setting.farmMonster[Num]], transform.position, transform.rotation, transform.GetChild(0));
            monster = transform.GetChild(0).GetChild(1).gameObject;
            // Destroy takes effect at the end of the frame, so monster, taken at index 1, still
            // refers to the new model.
            if(transform.GetChild(0).childCount > 1)
                Destroy(transform.GetChild(0).GetChild(0).gameObject);

            // Removes physics, gameplay and sound components so the model only animates.
            Destroy(monster.GetComponent<BoxCollider>());
            Destroy(monster.GetComponent<Rigidbody>());
            Destroy(monster.GetComponent<monster>());
            Destroy(monster.GetComponent<monsterMove>());
            Destroy(monster.GetComponent<AudioSource>());
            monster.GetComponent<Animator>().runtimeAnimatorController = anic;
            ani = monster.GetComponent<Animator>();
        }
        // Integer Random.Range excludes its maximum: idleTimes starts at 1 to 5 and t at 0 to 17,
        // which staggers the monsters.
        idleTimes = Random.Range(1, 6);
        t = Random.Range(0, 18);
    }


    void Update() {
        if(animationType == 0) {
            t += 24 * Time.deltaTime;
            // Each idle cycle ends when t reaches 18, and clicked is cleared at each cycle end.
            if(t >= 18) {
                idleTimes--;
                t = 0;
                ani.SetBool("clicked", false);
            }
            if(idleTimes < 1) {
                // Picks 1, 2 or 3; state 5 is entered only from OnTriggerExit.
                animationType = Random.Range(1, 4);
                t = 0;
                if(animationType == 2) {
                    LRrotate = Random.Range(0, 2);
                }
            }
        }

        if(animationType == 1) {
            if(!played) {
                ani.Play("MMjump");
                played = true;
            }
            // Waits three frames before checking the animator, so the state just played has time
            // to replace MMidle.
            if(t < 3) {
                t++;
            }
            else {
                if(ani.GetCurrentAnimatorStateInfo(0).IsName("MMidle")) {
                    animationType = 0;
                    // The next idle run lasts 2 to 7 cycles.
                    idleTimes = Random.Range(2, 8);
                    played = false;
                    t = 0;
                    ani.SetBool("clicked", false);
                }
            }
        }
        if(animationType == 2) {
                if(!played) {
                    ani.Play("MMrotate");
                    played = true;
                }
                // Turns at 40 degrees per second, in the direction set by LRrotate.
                if(LRrotate == 0)
                    transform.Rotate(0, -40 * Time.deltaTime, 0);
                else
                    transform.Rotate(0, 40 * Time.deltaTime, 0);
            if(t < 3) {
                t++;
            }
            else {
                if(ani.GetCurrentAnimatorStateInfo(0).IsName("MMidle")) {
                    animationType = 0;
                    idleTimes = Random.Range(2, 8);
                    played = false;
                    t = 0;
                    ani.SetBool("clicked", false);
                }
            }
        }
        if(animationType == 3) {
            if(!played) {
                ani.Play("MMmove");
                played = true;
            }
            // Moves 0.3 units per second along the monster's own forward axis.
            transform.Translate(Vector3.forward * 0.3f * Time.deltaTime);
            if(t < 3) {
                t++;
            }
            else {
                if(ani.GetCurrentAnimatorStateInfo(0).IsName("MMidle")) {
                    animationType = 0;
                    idleTimes = Random.Range(2, 8);
                    played = false;
                    t = 0;
                    ani.SetBool("clicked", false);
                }
            }
        }
        if(animationType == 5) {
            t += 24 * Time.deltaTime;
            if(!played) {
                played = true;
            }
            // Up to t = 102 (4.25 s) it turns at 42 degrees per second, about 178 degrees, then
            // walks forward until t passes 140, about 5.8 s.
            if(t <= 102) {
                transform.Rotate(0, 42 * Time.deltaTime, 0);
            }
            else {
                transform.Translate(Vector3.forward * 0.4f * Time.deltaTime);
            }
            
            if(t > 140) {
                animationType = 0;
                idleTimes = Random.Range(2, 8);
                played = false;
                t = 0;
                ani.SetBool("clicked", false);
            }
        }
    }

    private void OnTriggerExit(Collider other) {
        if(other.gameObject.CompareTag("border")) {
            // Leaving the border starts the turn-and-return state 5.
            ani.SetBool("outborder", true);
            animationType = 5;
        }
        if(other.gameObject.CompareTag("over"))
            transform.position = new Vector3(-5f, 3.22f, 4f);
    }

    private void OnTriggerEnter(Collider other) {
        if(other.gameObject.CompareTag("border")) {
            ani.SetBool("outborder", false);
        }
        if(other.gameObject.CompareTag("monster")) {
            // Touching another monster restarts the rotate state with LRrotate 1, the positive
            // turn.
            animationType = 2;
            t = 0;
            LRrotate = 1;
            played = false;
        }
    }

    public void clicked() {
        // Update clears this flag at the end of the next idle cycle or finished action.
        ani.SetBool("clicked", true);
    }

    /// <summary>
    /// Same model swap as Start, using the current farmMonster entry; the old model is destroyed at
    /// the end of the frame.
    /// </summary>
    public void changeSkin() {
        Instantiate(monsters[setting.farmMonster[Num]], transform.position, transform.rotation, transform.GetChild(0));
        monster = transform.GetChild(0).GetChild(1).gameObject;
        if(transform.GetChild(0).childCount > 1)
            Destroy(transform.GetChild(0).GetChild(0).gameObject);

        Destroy(monster.GetComponent<BoxCollider>());
        Destroy(monster.GetComponent<Rigidbody>());
        Destroy(monster.GetComponent<monster>());
        Destroy(monster.GetComponent<monsterMove>());
        Destroy(monster.GetComponent<AudioSource>());
        monster.GetComponent<Animator>().runtimeAnimatorController = anic;
        ani = monster.GetComponent<Animator>();
    }
}
