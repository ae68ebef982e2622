/*
 * Plays the opening splash in three phases driven by one timer t. The child image fades in from
 * clear to white, holds and fades back out, then the background fades from black to clear; at the
 * end the component clears index.clicked and deactivates itself. Unscaled time keeps it running
 * even while the time scale is zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartOp : MonoBehaviour
{
    
    Image image;
    Image BG;
    Color lerp;
    float t;
    index index;
    public GameObject canvas;
    bool disappear, revert;
    // Use this for initialization
    void Start()
    {
        index = canvas.GetComponent<index>();

        BG = transform.GetComponent<Image>();
        image = transform.GetChild(0).GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!disappear)
        {
            if (!revert)
            {
                if (t < 1f)
                {
                    t += 2f * Time.unscaledDeltaTime;
                    lerp = Color.Lerp(Color.clear, Color.white, t);
                    image.color = lerp;
                }
                else
                {
                    revert = true;
                    // Color.Lerp clamps t, so starting at -3 and rising 2 per second holds full
                    // white for 1.5 s before the 0.5 s fade-out.
                    t = -3f;
                }
            }
            else
            {
                if (t < 1f)
                {
                    t += 2f * Time.unscaledDeltaTime;
                    lerp = Color.Lerp(Color.white, Color.clear, t);
                    image.color = lerp;
                }
                else
                {
                    disappear = true;
                    t = 0f;
                }
            }
        }
        else
        {
            if (t < 1f)
            {
                t += 3f * Time.unscaledDeltaTime;
                lerp = Color.Lerp(Color.black, Color.clear, t);
                BG.color = lerp;
            }
            else
            {
                index.clicked = false;
                gameObject.SetActive(false);
            }
        }

    }
}
