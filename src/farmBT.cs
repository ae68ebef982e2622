using UnityEngine;

public class farmBT : MonoBehaviour
{
    public int farmNum;
    setting setting;
    // Start is called before the first frame update
    void Start()
    {
        setting = GameObject.Find("setting").GetComponent<setting>();
    }
    public void BT() {
        // Records the clicked farm slot; chooseUI.BT places the chosen monster at setting.farmNum.
        setting.farmNum = farmNum;
    }
}
