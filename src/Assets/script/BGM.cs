/*
 * Keeps one background-music object alive across scene loads. Later copies destroy themselves, and
 * the object is removed when any of the four listed stage scenes loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BGM : MonoBehaviour //ㄅㄍㄇ
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        if (GameObject.Find("BGM"))
        {
            Destroy(gameObject);
        }
        this.transform.name = "BGM";
    }

    void Update()
    {

    }

    void OnLevelWasLoaded()
    {
        Scene scene = SceneManager.GetActiveScene();

        if (scene.name == "stage" || scene.name == "teachStage" || scene.name == "stage 1" || scene.name == "stage 2")
        {
            Destroy(this.gameObject);
        }
    }
}
