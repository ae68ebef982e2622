/*
 * Makes a UI element pop in from zero scale on enable. A normal element starts growing at once,
 * and a gameover element waits 1.2 s first. Both use unscaled time, so the animation also runs
 * while the game is paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class moveIn : MonoBehaviour
{
    public bool gameover;

    float t;
    float t2;

    bool scaleUp;
    
    void Update()
    {
        if (scaleUp)
        {
            if (t < 1)
            {
                t += 2 * Time.unscaledDeltaTime;
                // Eases toward full scale by lerping from the current scale with a rising t; t
                // reaches 1 after half a second.
                transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one, t);
            }
            else
            {
                scaleUp = false;
            }
        }
        else
        {
            if (gameover)
            {
                if (t2 > 0)
                {
                    t2 -= 1f * Time.unscaledDeltaTime;
                }
                else
                {
                    scaleUp = true;
                }

              
            }
        }
        
    }
    void OnEnable()
    {
        t = 0;
        transform.localScale = Vector3.zero;
        if (!gameover)
        {
            scaleUp = true;
        }
        else
        {
            t2 = 1.2f;
        }
        

    }
}
