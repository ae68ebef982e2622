/*
 * Sets the attached UI Text's string, font and size from three inspector arrays, all indexed by
 * setting.languageType, at Start and again in Update while the setting reference is still null.
 */
using UnityEngine;
using UnityEngine.UI;

public class language : MonoBehaviour {
    private Text text;
    public string[] tex;
    public Font[] font;
    public int[] size;
    setting setting;

    void Start() {
        setting = GameObject.Find("setting").GetComponent<setting>();
        text = transform.GetComponent<Text>();
        text.fontStyle = FontStyle.Normal;
        // tex, font and size each need an entry at every language index the setting object can
        // hold.
        text.text = tex[setting.languageType];
        text.font = font[setting.languageType];
        text.fontSize = size[setting.languageType];
    }

    void Update() {
        if(setting == null) {
            setting = GameObject.Find("setting").GetComponent<setting>();
            text = transform.GetComponent<Text>();
            text.fontStyle = FontStyle.Normal;
            text.text = tex[setting.languageType];
            text.font = font[setting.languageType];
            text.fontSize = size[setting.languageType];
        }
    }
}
