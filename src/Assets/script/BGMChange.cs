/*
 * Swaps the camera's background track. change() records the current volume and shows warmFlash;
 * FixedUpdate then fades the camera AudioSource out, switches to lv8Music, and fades back up to
 * the recorded volume.
 */
using UnityEngine;

public class BGMChange : MonoBehaviour
{
    GameObject cmr;
    ground GD;
    setting setting;
    public GameObject warmFlash;

    public AudioClip lv8Music;
    bool changing, revert;
    AudioSource sound;
    float soundVolume, t;

    void Start()
    {
        GD = GameObject.Find("ground").GetComponent<ground>();
        setting = GameObject.Find("setting").GetComponent<setting>();
        cmr = GameObject.Find("Main Camera");
    }

    private void FixedUpdate()
    {
        if(changing)
        {
            if(!revert)
            {
                if (t > 0f)
                {
                    // t falls by 2 per second from 1, so each fade lasts about half a second, with
                    // volume equal to t times the recorded level.
                    t -= 2f * Time.deltaTime;
                    sound.volume = soundVolume * t;
                }
                else
                {
                    sound.clip = lv8Music;
                    sound.Play();
                    revert = true;
                }
            }
            else
            {
                if (t < 1f)
                {
                    t += 2f * Time.deltaTime;
                    sound.volume = soundVolume * t;
                }
                else
                    changing = false;
            }
        }
    }

    /// <summary>
    /// sound and changing are both set only here, so FixedUpdate touches the audio source only
    /// after this call.
    /// </summary>
    public void change()
    {
        sound = cmr.GetComponent<AudioSource>();
        soundVolume = sound.volume;
        warmFlash.SetActive(true);

        t = 1f;
        changing = true;
    }
}
