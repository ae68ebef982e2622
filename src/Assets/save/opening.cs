/*
 * Fades the attached Image from black to clear over half a second of unscaled time, then switches
 * the object off. t is never reset, so if the object is enabled again it switches off on the next
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class opening : MonoBehaviour
{
    Image image;
    Color lerp;
    float t;
    void Start()
    {
        image = transform.GetComponent<Image>();
    }

    void Update()
    {
        if (t < 1)
        {
            t += 2 * Time.unscaledDeltaTime;
            lerp = Color.Lerp(Color.black, Color.clear, t);
            image.color = lerp;
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

}
