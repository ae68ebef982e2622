using UnityEngine;

public class clickSound : MonoBehaviour
{

    AudioSource sound;
    public AudioClip clip;
    float soundVolume;
    setting setting;
    // Start is called before the first frame update
    void Start()
    {
        sound = GetComponent<AudioSource>();
        // The inspector volume is kept as a base and scaled on each click. For example, a base of
        // 0.8 with soundValue 0.5 plays at 0.4.
        soundVolume = sound.volume;
        setting = GameObject.Find("setting").GetComponent<setting>();
    }

    // Update is called once per frame
    void Update()
    {
        // Fires on any left-button release anywhere on screen, not only on this object.
        if (Input.GetMouseButtonUp(0))
        {
            sound.volume = setting.soundValue * soundVolume;
            sound.PlayOneShot(clip);
        }
    }
}
