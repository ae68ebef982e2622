/*
 * Fades the attached Image from clear to black, and on request loads a scene asynchronously while
 * showing load progress on a child slider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class loading : MonoBehaviour {
    Image image;
    Color lerp;
    float t;
    Slider slider;
    AsyncOperation asy;

    void Start() {
        image = transform.GetComponent<Image>();
    }

    void FixedUpdate() {
        if(t < 1f) {
            // In FixedUpdate deltaTime is the fixed step, so at 10 per second t reaches 1 and the
            // fade finishes after about 0.1 s.
            t += 10 * Time.deltaTime;
            lerp = Color.Lerp(Color.clear, Color.black, t);
            image.color = lerp;
        }
    }

    /// <summary>
    /// The slider is the first child; progress is copied every frame until the load completes.
    /// </summary>
    public IEnumerator LoadScene(string lv) {
        slider = transform.GetChild(0).GetComponent<Slider>();
        asy = SceneManager.LoadSceneAsync(lv);
        while(!asy.isDone) {
            slider.value = asy.progress;
            yield return null;
        }
    }
}
