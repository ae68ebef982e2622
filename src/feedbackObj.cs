/*
 * Drives one moving stage object tagged monster, star, money or gift. It moves forward each frame
 * at a speed set by level. Entering the stroll trigger catches it, and so does auto mode while it
 * is inside ground. A catch removes its physics, updates counters in setting and in ground or
 * groundTeach, then tweens it into place and flies it off until it is destroyed. The teach scene
 * counts on groundTeach instead of ground. Leaving the border destroys it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class feedbackObj : MonoBehaviour
{
    public GameObject gift;
    public GameObject money;
    ground GD;
    bool catched;
    bool moving;
    bool inGround;
    float speed;
    stageSetting ST;
    public int monsterType;
    setting setting;
    AudioSource sound;
    public AudioClip up;
    float soundVolume;
    GameObject stroll;
    public bool tall;
    float t;
    bool teach;
    groundTeach GD2;
    bool getStar;
    chooseUI newCube;
    numbers numbers;
    UI ui;
    // Start is called before the first frame update
    void Start()
    {
        ui = GameObject.Find("Canvas").GetComponent<UI>();
        sound = GetComponent<AudioSource>();
        soundVolume = sound.volume;
        stroll = GameObject.Find("stroll");
        numbers = GameObject.Find("stroll/numbers").GetComponent<numbers>();
        if (SceneManager.GetActiveScene().name == "teachStage") {
            teach = true;
            GD2 = GameObject.Find("ground").GetComponent<groundTeach>();
        }
        else {
            GD = GameObject.Find("ground").GetComponent<ground>();
        }
        ST = GameObject.Find("monster").GetComponent<stageSetting>();
        setting = GameObject.Find("setting").GetComponent<setting>();
        newCube = GameObject.Find("MonsterUI").GetComponent<chooseUI>();

        //coinMode用 上面有 ground ground會關掉ST.上面才需要判斷ST.先判斷if
        if (ST.coinMode && gameObject.CompareTag("star")) {
            Instantiate(money, transform.position, transform.rotation, transform.parent);
            // Unity's Destroy is deferred to the end of the frame, so the rest of Start still runs
            // for the replaced star.
            Destroy(gameObject);
        }
        if ( ST.coinMode && gameObject.CompareTag("money")) {
            // The halved money scale is grown back in Update by 1.2 per frame while lossyScale.x
            // is under 15.
            transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        }

        if (!teach) {
            // Levels below 8 index ST.speed, levels 8 to 29 add speedUp per level past 8 to
            // speed[8], and levels above 29 use speed[9]. For example, lv 10 gives speed[8] + 2 *
            // speedUp.
            if (GD.lv < 8) {
                speed = 1f * ST.speed[GD.lv];
            }
            if (GD.lv >= 8 && GD.lv <= 29) {
                speed = 1f * ST.speed[8] + GD.lv * ST.speedUp - 8f * ST.speedUp;
            }
            if (GD.lv > 29) {
                speed = 1f * ST.speed[9];
            }
        }
        else {
            speed = 1f * ST.speed[GD2.lv];
        }

    }
    // Update is called once per frame
    void Update()
    {
        if (!catched)
        {
            //stageSetting控制物件移動速度 有上下限
            //coinMode
            if (!ST.coinMode) {
                // catched stops this forward motion. In coin mode a fixed 1.5 factor replaces
                // ST.itemspeed.
                transform.Translate(Vector3.forward * speed * ST.itemspeed * Time.deltaTime);
            }
            else {
                transform.Translate(Vector3.forward * speed * 1.5f * Time.deltaTime);
            }    
        }
        if (moving)
        {
            // t grows 24 per second. For the first 4 units (about 1/6 s) the object eases toward
            // local (0, -0.046, 0) under its new parent, and non-tall objects also turn. From t =
            // 12 (0.5 s) it accelerates up or back until y passes 5.
            t += 24f * Time.deltaTime;
            if(t <= 4) {
                transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3 (0,- 0.046f, 0), t / 4);
                if (!tall) {
                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(90, -90, 0)), t / 4);
                }
            }
            if(t >= 12) {
                if (tall) {
                    transform.Translate(Vector3.up * (t - 12) * Time.deltaTime);
                }
                else {
                    transform.Translate(Vector3.back * (t - 12) * Time.deltaTime);
                }
            }
            // getStar makes starUp fire only once per star.
            if (transform.position.y > -0.35f && gameObject.CompareTag("star") && !getStar && !teach) {
                GD.starUp();
                getStar = true;
            }
            if (transform.position.y > 5f) {
                Destroy(gameObject);
            }
        }
        if(transform.lossyScale.x < 15 && gameObject.CompareTag("money") && !ui.pause) {
            transform.localScale *= 1.2f;
            //防止呼叫到失敗畫面被暫停表示
            if(Time.timeScale == 0 && GD.health > 0) {
                Time.timeScale = 1f;
            }
        }
        //打大或獲得星星
        if (ST.autoMode && inGround && !catched)
        {
            Destroy(GetComponent<Animator>());
            // The isPlaying check keeps the pickup sound from stacking.
            if (!sound.isPlaying){
                sound.volume = setting.soundValue * soundVolume;
                sound.PlayOneShot(up);
            }
            transform.SetParent(stroll.transform);
            // Removing the Rigidbody and BoxCollider ends further physics and trigger events for
            // the caught object.
            Destroy(GetComponent<Rigidbody>());
            Destroy(GetComponent<BoxCollider>());
            setting.coughtMonster[monsterType]++;
            GD.times++;
            numbers.updateNumber();
            if (GD.times == 10) {
                GD.bonus += 0.1f;
                GD.energyLV += 1;
            }
            if (GD.times == 50) {
                GD.bonus += 0.3f;
                GD.energyLV += 1;
            }
            if (GD.times == 100) {
                GD.bonus += 0.6f;
                GD.energyLV += 1;
            }
            moving = true;
            catched = true;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("ground"))
        {
            inGround = true;
        }
        if (other.gameObject.CompareTag("stroll"))
        {
            Destroy(GetComponent<Animator>());
            if (!sound.isPlaying){
                sound.volume = setting.soundValue * soundVolume;
                sound.PlayOneShot(up);
            }
            // Parenting to the stroll object makes the local-position tween in Update target it.
            transform.SetParent(other.transform);
            Destroy(GetComponent<Rigidbody>());
            Destroy(GetComponent<BoxCollider>());
            //被打倒也觸發這裡 先判斷是什麼物件 再增加相關數值
            if (gameObject.CompareTag("money")) {
                setting.money += ST.coinUp;
            }
            if (gameObject.CompareTag("monster"))
            {
                if (!teach) {
                    // The ownership check runs before ownMonster is set below, so only a first
                    // catch adds a collection card. The mission entry monsterType * 4 + 50 is
                    // raised to at least 1, for example index 58 for type 2.
                    if (!setting.ownMonster[monsterType]) {
                        newCube.NewCube(monsterType);
                    }
                    if(setting.missionState[monsterType * 4 + 50] < 1) {
                        setting.missionState[monsterType * 4 + 50] = 1;
                    }
                }
                setting.coughtMonster[monsterType]++;
                setting.catchNum++;
                setting.ownMonster[monsterType] = true;
            }
            if (gameObject.CompareTag("gift"))
            {
                setting.gift++;
            }
            if (!teach) {
                // Outside the teach scene money is not counted in times or the number display. In
                // the teach scene every caught object increments GD2.times.
                if (!gameObject.CompareTag("money")) {
                    numbers.updateNumber();
                    GD.times++;
                }
            }
            else {
                GD2.times++;
            }
            moving = true;
            catched = true;
        }
}

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("border"))
        {
            Destroy(gameObject);
        }
        if (other.gameObject.CompareTag("ground"))
        {
            // Auto-mode catching needs inGround, so it stops once the object leaves the ground
            // trigger.
            inGround = false;
        }
    }
}
