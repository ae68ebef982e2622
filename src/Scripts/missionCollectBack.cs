/*
 * Shows the loading overlay and loads the mainPage scene through it; the coroutine is started on
 * this object.
 */
using UnityEngine;

public class missionCollectBack : MonoBehaviour {
    public GameObject loading;
    loading load;
    void Start() {
        load = loading.GetComponent<loading>();
    }

    public void cancel() {
        loading.SetActive(true);
        StartCoroutine(load.LoadScene("mainPage"));
    }
}
