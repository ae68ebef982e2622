/*
 * Destroys its object after three seconds of unscaled time, so time scale has no effect.
 */
using UnityEngine;

public class miss : MonoBehaviour {
    float t = 3f;

    void Update() {
        if(t > 0) {
            t -= 1 * Time.unscaledDeltaTime;
        }
        else {
            Destroy(gameObject);
        }
    }
}
