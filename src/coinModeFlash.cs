/*
 * Pulses UI images between black and set colors in FixedUpdate. In the default mode, this image
 * and starFlash oscillate while stageSetting.coinMode stays on. Once coinMode ends, they fade to
 * black and both are deactivated. With lvChange, only this image flashes, three times, and then
 * deactivates. OnEnable resets the phase, count and colors.
 */
using UnityEngine;

public class coinModeFlash : MonoBehaviour
{
    bool revert;
    UnityEngine.UI.Image im;
    UnityEngine.UI.Image starIm;
    public GameObject starFlash;
    public Color high;
    public Color starHigh;
    float t;
    public bool lvChange;
    int times;
    stageSetting ST;
    private void Awake() {
        ST = GameObject.Find("monster").GetComponent<stageSetting>();
    }
    private void FixedUpdate() {
        if (!lvChange) {
            if (revert) {
                //加或減的速度 bg消失或變暗
                t += 1.5f * Time.deltaTime;
            }
            else {
                t -= 1.5f * Time.deltaTime;
            }        
            // Color.Lerp clamps t to 0..1. While coinMode holds, t bounces between 0.4 and 0.9.
            // After coinMode ends, t falls below 0 and the objects are switched off.
            im.color = Color.Lerp(Color.black, high, t);
            starIm.color = Color.Lerp(Color.black, starHigh, t);
            if (t >= 0.9f) {
                revert = false;
            }
            if (t <= 0.4f && ST.coinMode) {
                revert = true;
            }
            if (t <= 0f && !ST.coinMode) {
                gameObject.SetActive(false);
                starFlash.SetActive(false);
            }
        }
        else {
            if (revert) {
                //加或減的速度 bg消失或變暗
                t += 2.5f * Time.deltaTime;
            }
            else {
                t -= 2.5f * Time.deltaTime;
            }
            im.color = Color.Lerp(Color.black, high, t);
            if (t >= 0.9f) {
                revert = false;
            }
            // The !revert guard counts each bounce once. After the third bounce t keeps falling,
            // and the object is disabled at 0.
            if (t <= 0.4f && times < 3 && !revert) {
                revert = true;
                times++;
            }
            if (t <= 0f && times >= 3) {
                gameObject.SetActive(false);
            }
        }
    }
    private void OnEnable() {
        if (!lvChange) {
            starFlash.SetActive(true);
            starIm = starFlash.GetComponent<UnityEngine.UI.Image>();
            starIm.color = Color.black;
        }
        t = 0;
        times = 0;
        im = GetComponent<UnityEngine.UI.Image>();
        im.color = Color.black;
    }
}
