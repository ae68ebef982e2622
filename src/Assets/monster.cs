/*
 * Controls one falling item on the playfield: on start it may swap itself for another prefab, then
 * it handles catching, misses and coin-mode shrinking. Start rolls against stageSetting rates for
 * the current ground level to put a monster variant, star or gift in its place, and in coin mode
 * always a money prefab. A catch comes from OnTriggerEnter with the stroll object, or from
 * FixedUpdate in auto mode while the item touches ground. Either path reparents it, strips its
 * physics, updates counts, streak and energy on ground and numbers, and sets moving so FixedUpdate
 * flies it off. Leaving the ground trigger counts as a miss.
 */
using UnityEngine;

public class monster : MonoBehaviour
{
    /// <summary>
    /// Animator on the main camera; its bool bombcatched is set on a miss or a bomb catch and
    /// cleared later.
    /// </summary>
    Animator bombCatched;

    public int monsterType;

    /// <summary>
    /// Read by monsterMove to stop forward motion once the item is caught.
    /// </summary>
    public bool catched;

    public GameObject miss;

    public GameObject[] monsters;

    public GameObject gift;

    public GameObject money;

    public GameObject star;

    float spawnObj;

    /// <summary>
    /// Random roll in Start; only 0 causes a swap, a 1 in 30, 45 or 60 chance by
    /// setting.difficultType.
    /// </summary>
    int changeObj;

    int monsterChange;

    /// <summary>
    /// Set on catch; drives the lift-off motion in FixedUpdate.
    /// </summary>
    bool moving;

    bool explosion;

    /// <summary>
    /// Set on a miss; Update clears the camera bool 10 frames later.
    /// </summary>
    bool outborder;

    /// <summary>
    /// True while inside the ground trigger; auto mode catches only then.
    /// </summary>
    bool inGround;

    /// <summary>
    /// While set, FixedUpdate holds the item at y -1.8 and stops its Rigidbody once it falls that
    /// far.
    /// </summary>
    public bool jumping;

    /// <summary>
    /// Shared timer: lift-off progress after a catch, and a frame count after a miss.
    /// </summary>
    float t;

    /// <summary>
    /// Volume set on the AudioSource, scaled by setting.soundValue before each play.
    /// </summary>
    float soundVolume;

    ground GD;

    stageSetting ST;

    setting setting;

    public bool tall;

    AudioSource sound;

    public AudioClip up;

    GameObject stroll;

    numbers numbers;
    // Start is called before the first frame update

    

    void Start()
    {
        sound = GetComponent<AudioSource>();
        soundVolume = sound.volume;

        stroll = GameObject.Find("stroll");
        numbers = GameObject.Find("stroll/numbers").GetComponent<numbers>();

        GD = GameObject.Find("ground").GetComponent<ground>();
        ST = GameObject.Find("monster").GetComponent<stageSetting>();
        setting = GameObject.Find("setting").GetComponent<setting>();
        bombCatched = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Animator>();

        // Bombs and coin mode skip the swap roll.
        if (!gameObject.CompareTag("bomb") && !ST.coinMode)
        {
            if (setting.difficultType == 0)
            {
                changeObj = Random.Range(0, 30);
            }
            if (setting.difficultType == 1)
            {
                changeObj = Random.Range(0, 45);
            }
            if(setting.difficultType == 2)
            {
                changeObj = Random.Range(0, 60);
            }

            if (changeObj == 0)
            {
                spawnObj = Random.Range(0f, 100f);

                // spawnObj in 0–100 falls in three bands: below monsterRate * chanceUp gives a
                // monster, or a star from level 8 on; from there up to 100 - giftrate gives a
                // star; the top giftrate gives a gift. With rate 10, chanceUp 1 and giftrate 5:
                // 0–10 monster, 10–95 star, 95–100 gift.
                if (spawnObj < ST.monsterRate[GD.lv2] * ST.chanceUp)
                {
                    if (GD.lv < 8)
                    {
                        // monsterChange runs 0 to 16: 0 (1 in 17) picks index 5*lv+5, and each of
                        // 5*lv+1 to 5*lv+4 gets 4 in 17; at lv 2 these are indexes 11 to 15.
                        monsterChange = Random.Range(0, 17);
                        if (monsterChange == 0)
                        {
                            Instantiate(monsters[5 * GD.lv + 5], transform.position, transform.rotation, transform.parent);
                        }
                        if (monsterChange > 0 && monsterChange <= 4)
                        {
                            Instantiate(monsters[5 * GD.lv + 1], transform.position, transform.rotation, transform.parent);
                        }
                        if (monsterChange > 4 && monsterChange <= 8)
                        {
                            Instantiate(monsters[5 * GD.lv + 2], transform.position, transform.rotation, transform.parent);
                        }
                        if (monsterChange > 8 && monsterChange <= 12)
                        {
                            Instantiate(monsters[5 * GD.lv + 3], transform.position, transform.rotation, transform.parent);
                        }
                        if (monsterChange > 12 && monsterChange <= 16)
                        {
                            Instantiate(monsters[5 * GD.lv + 4], transform.position, transform.rotation, transform.parent);
                        }
                    }
                    else
                    {
                        Instantiate(star, transform.position, transform.rotation, transform.parent);
                    }
                }
                if (spawnObj >= ST.monsterRate[GD.lv2] * ST.chanceUp && spawnObj < 100f - ST.giftrate[GD.lv2])
                {
                    Instantiate(star, transform.position, transform.rotation, transform.parent);
                }
                if (spawnObj >= 100f - ST.giftrate[GD.lv2])
                {
                    Instantiate(gift, transform.position, transform.rotation, transform.parent);
                }
                // This object is destroyed after the roll so only the new prefab remains.
                Destroy(transform.gameObject);
            }
        }

        // Coin mode always puts the money prefab in this item's place.
        if (ST.coinMode)
        {
            Instantiate(money, transform.position, transform.rotation, transform.parent);
            Destroy(transform.gameObject);
        }
    }

    void FixedUpdate()
    {
        

        if (moving)
        {
            
            // t grows 24 per second, so easing into place covers the first 4 units (about 1/6 s)
            // and flying off starts at 12 (0.5 s).
            t += 24 * Time.deltaTime;

            if (t <= 4)
            {

                // Eases toward local point (0, -0.046, 0) on the new parent; items that are not
                // tall also turn to (90, -90, 0).
                transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(0, -0.046f, 0), t / 4);
                if(!tall)
                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(new Vector3(90,-90, 0)), t / 4);
                }
            if(t >= 12)
            {
                if (tall)
                {
                    // Speed grows with t - 12, so the item speeds up; tall items move up, others
                    // along their local back.
                    transform.Translate(Vector3.up * (t - 12) * Time.deltaTime);
                }
                else
                {
                    transform.Translate(Vector3.back * (t - 12) * Time.deltaTime);
                }
            }
            if (gameObject.CompareTag("bomb"))
            {
                // A caught bomb that climbs to y 0.5 costs health, shows the miss marker and
                // resets streak, energyLV and bonus; explosion keeps this to once, and it is
                // skipped while GD.energyLVup is set.
                if (transform.position.y >= 0.5f && !explosion && !GD.energyLVup)
                {
                    bombCatched.SetBool("bombcatched", true);
                    GD.healthdown();
                    Instantiate(miss, new Vector3(transform.position.x - 0.4f, transform.position.y + 0.9f, transform.position.z - 0.4f), Quaternion.Euler(new Vector3(40, 45, 0)), null);
                    explosion = true;
                    GD.times = 0;
                    numbers.updateNumber();
                    numbers.revive();
                    GD.energyLV = 0;
                    GD.bonus = 1;
                }
            }
            // Above y 5 the item is removed; Destroy runs at frame end, so the tag check below
            // still works and a bomb clears the camera bool.
            if(transform.position.y > 5)
            {
                Destroy(transform.gameObject);
                if (gameObject.CompareTag("bomb"))
                {
                    bombCatched.SetBool("bombcatched", false);
                }
                
            }
        }
        

     
        if (jumping)
        {
            if (transform.position.y <  -1.8f)
            {
                transform.position = new Vector3(transform.position.x, -1.8f, transform.position.z);
                transform.GetComponent<Rigidbody>().useGravity = false;
                transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
                jumping = false;
            }
        }

        // Auto-mode catch of any non-bomb on the ground, following the stroll catch in
        // OnTriggerEnter. This path also applies streak milestones and ST.energyUp, and does not
        // add to setting.catchNum.
        if (ST.autoMode && inGround && !gameObject.CompareTag("bomb"))
        {
            Destroy(transform.GetComponent<Animator>());
            if (!sound.isPlaying)
            {
                sound.volume = setting.soundValue * soundVolume;
                sound.PlayOneShot(up);
            }
            transform.SetParent(stroll.transform);
            Destroy(transform.GetComponent<Rigidbody>());
            Destroy(transform.GetComponent<BoxCollider>());

            if (gameObject.CompareTag("monster"))
            {
                setting.coughtMonster[monsterType] += 1;
                GD.times += 1;
                numbers.updateNumber();
                // Streak milestones fire at exactly 50 and 100 catches, adding 0.4 and then 0.6 to
                // bonus and 1 each to energyLV, so a reset bonus of 1 reaches 2.0.
                if (GD.times == 50)
                {
                    GD.bonus += 0.4f;
                    GD.energyLV += 1;
                }
                if (GD.times == 100)
                {
                    GD.bonus += 0.6f;
                    GD.energyLV += 1;
                }
            }
            if (gameObject.CompareTag("energy"))
            {
                GD.energyUp();
                // Each energy item adds 1 / passEnergy * bonus * energyUp; with passEnergy 10,
                // bonus 1.4 and energyUp 1 that is 0.14. The bar's y scale is energy * 0.33, held
                // at 0.33 once energy reaches 1.
                GD.energy += 1f / ST.passEnergy[GD.lv2] * GD.bonus * ST.energyUp;
                if (GD.energy < 1)
                {
                    // Below full, the bar is left unchanged while GD.energyLVup is set.
                    if (!GD.energyLVup)
                    {
                        GD.energyBar.transform.localScale = new Vector3(GD.energyBar.transform.localScale.x, GD.energy * 0.33f, GD.energyBar.transform.localScale.z);
                    }
                }
                else
                {
                    GD.energyBar.transform.localScale = new Vector3(GD.energyBar.transform.localScale.x, 0.33f, GD.energyBar.transform.localScale.z);
                }
                GD.times += 1;
                numbers.updateNumber();
                if (GD.times == 50)
                {
                    GD.bonus += 0.4f;
                    GD.energyLV += 1;
                }
                if (GD.times == 100)
                {
                    GD.bonus += 0.6f;
                    GD.energyLV += 1;
                }
            }

            moving = true;

            catched = true;
            // Clearing inGround stops the auto catch from running again next step.
            inGround = false;
        }
    }

    private void Update()
    {
        if (outborder)
        {
            // Counts frames, not seconds, since a miss.
            t++;
            if (t >= 10)
            {
                bombCatched.SetBool("bombcatched", false);
                outborder = false;
            }
        }

        // Coin-mode shrink: each frame the scale is divided by 1.15 and children spin 10 degrees
        // until the scale magnitude is 4 or less. From magnitude 10 that takes 7 frames, and then
        // a money prefab takes the item's place.
        if (ST.coinMode && !moving)
        {
            if (transform.GetComponent<Animator>())
            {
                Destroy(transform.GetComponent<Animator>());
            }
            transform.localScale /= 1.15f;

            for(int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).Rotate(0, 10, 0);
            }

            if (transform.localScale.magnitude <= 4)
            {
                Instantiate(money, transform.position, transform.rotation, transform.parent);
                Destroy(transform.gameObject);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("ground"))
       {
            inGround = true;
       }
       // Catch by the stroll: clears GD.paternover, plays the pickup sound if none is playing, and
       // parents the item to the stroll. Removing its Rigidbody and BoxCollider keeps it attached
       // and stops further triggers.
       if (other.gameObject.CompareTag("stroll"))
        {
            Destroy(transform.GetComponent<Animator>());
            GD.paternover = false;

            if (!sound.isPlaying)
            {
                sound.volume = setting.soundValue * soundVolume;
                sound.PlayOneShot(up);
            }
            transform.SetParent(other.transform);

            Destroy(transform.GetComponent<Rigidbody>());
            Destroy(transform.GetComponent<BoxCollider>());

            if (gameObject.CompareTag("monster"))
            {
                setting.coughtMonster[monsterType] += 1;
                setting.catchNum += 1;
                GD.times += 1;
                numbers.updateNumber();
            }
            if (gameObject.CompareTag("energy"))
            {
                GD.energyUp();
                // Energy on this path is not scaled by ST.energyUp.
                GD.energy += 1f / ST.passEnergy[GD.lv2] * GD.bonus;
                if (GD.energy < 1)
                {
                    GD.energyBar.transform.localScale = new Vector3(GD.energyBar.transform.localScale.x, GD.energy * 0.33f, GD.energyBar.transform.localScale.z);
                }
                else
                {
                    GD.energyBar.transform.localScale = new Vector3(GD.energyBar.transform.localScale.x, 0.33f, GD.energyBar.transform.localScale.z);
                }
                GD.times += 1;
                numbers.updateNumber();
            }

            moving = true;

            catched = true;
        }
    }



    private void OnTriggerExit(Collider other)
    {
        
        
        // A monster or energy item leaving the ground trigger is a miss: health drops, a miss
        // marker appears 0.5 above it, and the camera bool is set. None of this happens during
        // GD.energyLVup or coin mode.
        if (!GD.energyLVup && !ST.coinMode)
        {
            if (gameObject.CompareTag("monster") || gameObject.CompareTag("energy"))
            {
                if (other.gameObject.CompareTag("ground"))
                {
                    outborder = true;
                    GD.healthdown();
                    Instantiate(miss, new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z), Quaternion.Euler(new Vector3(40, 45, 0)), transform.parent);
                    bombCatched.SetBool("bombcatched", true);
                }
            }
        }

        // Leaving the border trigger removes the item.
        if (other.gameObject.CompareTag("border"))
        {
            Destroy(transform.gameObject);
        }

        if (other.gameObject.CompareTag("ground"))
        {
            inGround = false;
        }
    }
}
