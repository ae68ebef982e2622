/*
 * Moves an item forward until it is caught and tints energy items by the current energy level.
 * Start picks a speed from stageSetting by ground level: the table value below level 8, a linear
 * ramp from level 8 to 29, and entry 9 after that. Update stops moving once monster.catched is
 * set, and leaving the ground trigger resets the streak.
 */
using UnityEngine;

public class monsterMove : MonoBehaviour
{
    Material mt;

    float speed;

    monster monster;

    ground GD;

    stageSetting ST;

    public Color[] energy;

    public Color[] innerEnergy;

    Color bright;

    float t;

    numbers numbers;
    // Start is called before the first frame update
    void Start()
    {
        monster = transform.GetComponent<monster>();
        GD = GameObject.Find("ground").GetComponent<ground>();
        ST = GameObject.Find("monster").GetComponent<stageSetting>();
        numbers = GameObject.Find("stroll/numbers").GetComponent<numbers>();

        if (GD.lv < 8)
        {
            speed = 1f * ST.speed[GD.lv];
        }
        if (GD.lv >= 8 && GD.lv <= 29)
        {
            // From level 8 the speed rises by speedUp per level, speed[8] + (lv - 8) * speedUp;
            // level 10 with speedUp 0.2 adds 0.4.
            speed = 1f * ST.speed[8] + GD.lv * ST.speedUp - 8 * ST.speedUp;
        }
        if (GD.lv > 29)
        {
            speed = 1f * ST.speed[9];
        }

        if (gameObject.CompareTag("energy"))
        {
            // Emission colours come from the arrays at GD.energyLV, scaled by
            // Mathf.LinearToGammaSpace(36) for the first child and (4) for the second.
            bright = innerEnergy[GD.energyLV] * Mathf.LinearToGammaSpace(36);
            mt = transform.GetChild(0).GetComponent<Renderer>().material;
            mt.SetColor("_EmissionColor", bright);

            bright = energy[GD.energyLV] * Mathf.LinearToGammaSpace(4);
            mt = transform.GetChild(1).GetComponent<Renderer>().material;
            mt.SetColor("_EmissionColor", bright);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!monster.catched)
        {
            if (!ST.coinMode)
            {
                transform.Translate(Vector3.forward * speed * ST.itemspeed * Time.deltaTime);
            }
            else
            {
                // Coin mode uses a fixed 1.5 multiplier in place of ST.itemspeed.
                transform.Translate(Vector3.forward * speed * 1.5f * Time.deltaTime);
            }
        }
        
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.gameObject.CompareTag("ground"))
        {
            if (!gameObject.CompareTag("bomb"))
            {
                // A non-bomb leaving ground resets streak, energyLV and bonus outside energyLVup
                // and coin mode; monster.OnTriggerExit takes the health on the same event.
                if (!GD.energyLVup && !ST.coinMode)
                {
                    GD.times = 0;
                    numbers.updateNumber();
                    numbers.revive();
                    GD.energyLV = 0;
                    GD.bonus = 1;
                }
            }
        }
    }
}
