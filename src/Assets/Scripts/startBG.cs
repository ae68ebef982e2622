/*
 * Shows the start background sprite at the scale for the chosen language and opens the language
 * picker on a first run. It also initializes Google Mobile Ads with the app id.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;


public class startBG : MonoBehaviour
{
    public Sprite[] sprite;
    public float[] scale;
    private setting setting;
    public GameObject language;
    private bool firstLanguage;
    // Start is called before the first frame update
    void Start()
    {
        setting = GameObject.Find("setting").GetComponent<setting>();
        // sprite and scale are parallel arrays indexed by setting.languageType, so both need an
        // entry for every language.
        transform.GetComponent<SpriteRenderer>().sprite = sprite[setting.languageType];
        transform.localScale = new Vector3(scale[setting.languageType], scale[setting.languageType], scale[setting.languageType]);
        if (language != null)
        {
            if (setting.firstTime)
            {
                language.SetActive(true);
            }
            else
            {
                language.SetActive(false);
            }
        }
        string appId = "ca-app-pub-0000000000000000~0000000000";
        MobileAds.Initialize(appId);

    }

    // Update is called once per frame
    void Update()
    {
        // If Start did not find setting, the lookup is retried each frame, and the same setup runs
        // once it is found.
        if (setting == null)
        {
            setting = GameObject.Find("setting").GetComponent<setting>();
            transform.GetComponent<SpriteRenderer>().sprite = sprite[setting.languageType];
            transform.localScale = new Vector3(scale[setting.languageType], scale[setting.languageType], scale[setting.languageType]);
            if (language != null)
            {
                if (setting.firstTime)
                {
                    language.SetActive(true);
                }
                else
                {
                    language.SetActive(false);
                }
            }
        }
        // Once per run, reopens the language picker on a first run after its grandparent object
        // has been hidden.
        if (language != null && setting.firstTime && firstLanguage == false && language.transform.parent.parent.gameObject.activeSelf == false)
        {
            language.SetActive(true);
            firstLanguage = true;
        }
    }
}
