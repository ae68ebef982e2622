/*
 * Builds the in-stage item button. Start spawns one icon per carried item type and consumes those
 * slots, and each press activates the icon at child 1, which Items then moves out so the next
 * queued icon takes its place.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemBar : MonoBehaviour
{
    public GameObject[] Item;
    setting setting;
    Items useitem;
    Button BT;
    AudioSource sound;
    public AudioClip clip;
    float soundVolume;
    // Use this for initialization
    void Start()
    {
        sound = GetComponent<AudioSource>();
        soundVolume = sound.volume;

        setting = GameObject.Find("setting").GetComponent<setting>();
        for (int i = 0; i < setting.bringItemType.Length; i++)
        {
            if (setting.bringItemType[i] != -1)
                Instantiate(Item[setting.bringItemType[i]], transform.position, Quaternion.Euler(new Vector3(40f, 45f, 0f)), transform);
            // Every slot is reset to -1, so carried items are spawned only once per load of this
            // bar.
            setting.bringItemType[i] = -1;
        }
        // Children from index 2 onward are queued icons kept hidden until a press reveals the next
        // one.
        if (transform.childCount > 2)
        {
            for (int i = 2; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.SetActive(false);
        }

        BT = transform.GetComponent<Button>();
        // A single child means no icon was spawned, so the button starts disabled.
        if (transform.childCount == 1)
            BT.interactable = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BTdown()
    {

        if (!sound.isPlaying)
        {
            sound.volume = setting.soundValue * soundVolume;
            sound.PlayOneShot(clip);
        }

        if (transform.childCount > 2)
            transform.GetChild(2).gameObject.SetActive(true);
        else
            BT.interactable = false;

        useitem = transform.GetChild(1).GetComponent<Items>();
        useitem.active = true;
    }
}
