/*
 * Fades this image from clear to white over about a third of a second of unscaled time, then hides
 * preImage every frame after that.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class storyChange : MonoBehaviour {
    public GameObject preImage;
    private Image image;
    private Color lerp;
    private float t;

    // Use this for initialization
    void Start() {
        image = transform.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update() {
        if (t < 1) {
            t += 3 * Time.unscaledDeltaTime;
            lerp = Color.Lerp(Color.clear, Color.white, t);
            image.color = lerp;
        } else {
            preImage.SetActive(false);
        }
    }
}
