/*
 * Moves an object forward each frame at a speed set by the level, with extra speed in coin mode
 * and auto mode. Start reads groundTeach in the scene named teachStage and ground in any other
 * scene. When the object leaves a trigger tagged stroll, it sets paternover on that ground and
 * destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class overMove : MonoBehaviour
{
    public float speed;
    ground GD;
    stageSetting ST;

    bool teach;
    groundTeach GD2;
    changeLV changelv;
    void Start()
    {
        if (SceneManager.GetActiveScene().name == "teachStage")
        {
            teach = true;
            GD2 = GameObject.Find("ground").GetComponent<groundTeach>();
        }
        else
        {
            GD = GameObject.Find("ground").GetComponent<ground>();
        }
        ST = GameObject.Find("monster").GetComponent<stageSetting>();
        if (!teach)
        {
            // Below level 8 the speed comes from the table.
            if (GD.lv < 8)
            {
                speed = 1 * ST.speed[GD.lv];
            }

            // From level 8 to 29 the speed is speed[8] plus speedUp for each level above 8, so
            // level 10 gives speed[8] + 2 * speedUp.
            if (GD.lv >= 8 && GD.lv <= 29)
            {
                speed = 1 * ST.speed[8] + GD.lv * ST.speedUp - 8 * ST.speedUp;
            }

            if (GD.lv > 29)
            {
                speed = 1 * ST.speed[9];
            }
            changelv = GameObject.Find("Main Camera").GetComponent<changeLV>();
        }
        else
        {
            speed = 1 * ST.speed[GD2.lv];
        }

       
    }

    
    void Update()
    {
        // Coin mode uses a fixed 1.5 multiplier in place of itemspeed.
        if (!ST.coinMode)
        {
            transform.Translate(Vector3.forward * speed * ST.itemspeed * Time.deltaTime);
        }
        else
        {
            transform.Translate(Vector3.forward * speed * 1.5f * Time.deltaTime);
        }

        // Auto mode adds a second move at four times speed on top of the move above.
        if (ST.autoMode)
        {
            transform.Translate(Vector3.forward * speed * Time.deltaTime * 4);
        }
       
    }

    private void OnTriggerEnter(Collider other)
    {
        // In coin mode, touching any trigger while energy is below 1 destroys the object.
        if(ST.coinMode && GD.energy < 1)
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("stroll"))
        {
            if (!teach)
            {
                // The object is destroyed either way, but paternover is set only while the
                // camera's changeLV is not changing.
                if (!changelv.changing)
                {
                    GD.paternover = true;
                }
            }
            else
            {
                GD2.paternover = true;
            }
            Destroy(transform.gameObject);
        }
    }
}
