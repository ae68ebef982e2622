/*
 * Moves the object by direct each second. Once it passes max on x (when isX is set) or on z, t
 * counts up, and after a random wait the object jumps back to resPos. With LV set, it respawns
 * only while LV equals GD.lv + 1 and is destroyed otherwise.
 */
using UnityEngine;

public class OBJmove : MonoBehaviour
{
    public int LV;
    public Vector3 direct, resPos;
    public bool isX;
    public float max, random;
    ground GD;
    float t, r;

    // Use this for initialization
    void Start()
    {
        // The wait is drawn between 0 and 2 × random seconds, so random 1.5 gives 0 to 3 s, and it
        // is redrawn after each respawn.
        r = Random.Range(0f, 2f * random);
        if (LV != 0)
            GD = GameObject.Find("ground").GetComponent<ground>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        transform.Translate(direct * Time.deltaTime);
        if (LV != 0)
        {
            if (LV == GD.lv + 1)
            {
                if (t > r)
                {
                    t = 0f;
                    transform.position = resPos;
                    r = Random.Range(0f, 2f * random);
                }
            }
            else
            {
                if (t > r)
                    Destroy(transform.gameObject);
            }
        }
        else
        {
            if (t > r)
            {
                t = 0f;
                transform.position = resPos;
                r = Random.Range(0f, 2f * random);
            }
        }
        if (isX)
        {
            if (transform.position.x > max)
                t += 1f * Time.deltaTime;
        }
        else
        {
            if (transform.position.z > max)
                t += 1f * Time.deltaTime;
        }
    }
}
