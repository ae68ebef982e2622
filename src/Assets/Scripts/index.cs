/*
 * Handles the title screen. A tap on the lower part of the screen loads the tutorial scene on
 * first launch, recording first-launch and click times on setting, or mainPage otherwise, showing
 * the loading object either way. toolBar opens the toolbar and stops taps from loading; the Lan
 * methods pick a language and load the tutorial.
 */
using UnityEngine;

public class index : MonoBehaviour {

    public GameObject toolBarUI;
    public GameObject saving;

    public bool clicked;

    private setting setting;
    private android_backBT backBT;

    public GameObject loading;
    private loading load;

	void Start () {
        load = loading.GetComponent<loading>();
        setting = GameObject.Find("setting").GetComponent<setting>();
        backBT = GameObject.Find("setting").GetComponent<android_backBT>();
        Time.timeScale = 1;
	}

	void Update () {
        if (!clicked)
        {
            // mousePosition.y counts from the bottom, so a ratio of 0.85 or less skips taps in the
            // top 15% of the screen; taps count only while the toolbar is hidden and clicked, set
            // by toolBar, is false.
            if (Input.mousePosition.y / Screen.height <= 0.85f && !toolBarUI.activeSelf && Input.GetMouseButtonUp(0))
            {
                setting = GameObject.Find("setting").GetComponent<setting>();
                if (setting.firstTime)
                {
                    loading.SetActive(true);
                    StartCoroutine(load.LoadScene("teachStage"));
                    // First launch goes to the tutorial and stamps both dates with the current
                    // local time.
                    setting.firstTime = false;
                    setting.firstDate = System.DateTime.Now;
                    setting.clicktime = System.DateTime.Now;

                } else
                {
                    loading.SetActive(true);

                    StartCoroutine(load.LoadScene("mainPage"));
                }
            }
        }
	}

    public void toolBar() {
        toolBarUI.SetActive(true);
        backBT.backType = 1;
        clicked = true;
    }

    /// <summary>
    /// Each Lan method stores one language index, 0 to 3, shows the saving object and loads the
    /// tutorial scene.
    /// </summary>
    public void Lan0() {
        setting.languageType = 0;
        saving.SetActive(true);
        loading.SetActive(true);

        StartCoroutine(load.LoadScene("teachStage"));
    }

    public void Lan1()
    {
        setting.languageType = 1;
        saving.SetActive(true);

        loading.SetActive(true);

        StartCoroutine(load.LoadScene("teachStage"));
    }

    public void Lan2()
    {
        setting.languageType = 2;
        saving.SetActive(true);

        loading.SetActive(true);

        StartCoroutine(load.LoadScene("teachStage"));
    }

    public void Lan3()
    {
        setting.languageType = 3;
        saving.SetActive(true);

        loading.SetActive(true);

        StartCoroutine(load.LoadScene("teachStage"));
    }
}
