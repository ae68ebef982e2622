/*
 * Holds per-stage tuning arrays indexed by stage level (the teach items read speed and passEnergy
 * with the ground's lv), plus global multipliers and mode flags set in the inspector. Start copies
 * monstertype from the shared setting object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class stageSetting : MonoBehaviour {
    public float[] speed;
    public int[] energyNum;
    public int[] energyChange;
    public int[] monsterNum;
    public int[] monsterChange;
    public float[] passEnergy;
    public int[] bombSpace;
    public float[] giftrate;
    public float[] monsterRate;
    public int[] feeverChange;
    public float[] paternTime;
    public float[] spaceTime;

    public int bombs;
    public int[] bombWallNum;
    public int[] bombWallSpace;
    public int bombWalls;

    public float speedUp;
    public float itemspeed;
    public int chanceUp;
    public float energyUp;
    public int coinUp;

    public int monstertype;

    public Scrollbar scrollbar;
    private setting setting;

    public bool autoMode;
    public bool coinMode;
    public bool bombWallMode;

    // Use this for initialization
    void Start() {
        setting = GameObject.Find("setting").GetComponent<setting>();
        monstertype = setting.monstertype;
    }
}
