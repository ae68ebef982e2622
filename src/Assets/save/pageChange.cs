/*
 * Change starts a flash on the image: its colour eases toward color[1] and then back to color[0].
 * In unscaled time, t climbs to 1 at 6 per second and then falls back to 0. On each frame the
 * colour moves 30 percent of the remaining way, and it snaps to the target colour when each phase
 * ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class pageChange : MonoBehaviour
{
    public Color[] color;
    Color lerp;
    float t;
    public Image image;
    bool revert;

    bool active;
    void Update()
    {
        if (active)
        {
            if (!revert)
            {
                if (t < 1)
                {
                    t += 6 * Time.unscaledDeltaTime;
                    lerp = Color.Lerp(image.color, color[1], 0.3f);
                    image.color = lerp;
                }
                else
                {
                    image.color = color[1];
                    revert = true;
                }
            }
            else
            {
                if (t > 0)
                {
                    t -= 6 * Time.unscaledDeltaTime;
                    // A weight of 0.7 on the current colour means each frame moves 30 percent of
                    // the way toward color[0].
                    lerp = Color.Lerp(color[0], image.color, 0.7f);
                    image.color = lerp;
                }
                else
                {
                    image.color = color[0];
                    active = false;
                }
            }
           
        }
        
    }

    public void Change()
    {
        active = true;
        revert = false;
        t = 0;
    }
}
