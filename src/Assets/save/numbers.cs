/*
 * Shows ground's times value with digit sprites. Child i holds the renderer for digit i, counted
 * from the left. updateNumber adds a digit each time times crosses 10, 100 or 1000, turns on the
 * matching child, and sets each renderer to the number sprite for its digit. revive goes back to
 * one visible digit.
 */
using UnityEngine;

public class numbers : MonoBehaviour
{
    ground GD;
    int MaxNumber;
    public Sprite[] number;
    /// <summary>
    /// Start fills this array from the first numberPos.Length children; the array set in the
    /// inspector supplies only the length.
    /// </summary>
    public SpriteRenderer[] numberPos;
    void Start()
    {
        GD = GameObject.Find("ground").GetComponent<ground>();
        for (int i = 0; i < numberPos.Length;i++)
        {
            numberPos[i] = transform.GetChild(i).GetComponent<SpriteRenderer>();
        }

    }
    void Update()
    {
        
    }

    public void updateNumber()
    {
        // A threshold applies only when MaxNumber holds the digit count just below it. Only revive
        // lowers the count.
        if(GD.times < 10 && MaxNumber == 0)
        {
            MaxNumber = 1;
        }

        if (GD.times >= 10 && GD.times < 100 && MaxNumber == 1)
        {
            MaxNumber = 2;
            transform.GetChild(1).gameObject.SetActive(true);
        }

        if (GD.times >= 100 && GD.times < 1000 && MaxNumber == 2)
        {
            MaxNumber = 3;
            transform.GetChild(2).gameObject.SetActive(true);
        }

        if (GD.times >= 1000 && GD.times < 10000 && MaxNumber == 3)
        {
            MaxNumber = 4;
            transform.GetChild(3).gameObject.SetActive(true);
        }

        // Five digits set MaxNumber to 5, and none of the sprite branches below handle 5, so the
        // last digits shown stay as they were.
        if (GD.times >= 10000 && MaxNumber == 4)
        {
            MaxNumber = 5;
        }




        if (MaxNumber == 1)
        {
            numberPos[0].sprite = number[Mathf.FloorToInt(GD.times)];
        }
        if (MaxNumber == 2)
        {
            numberPos[0].sprite = number[Mathf.FloorToInt(GD.times / 10)];
            numberPos[1].sprite = number[Mathf.FloorToInt(GD.times % 10)];
        }
        if (MaxNumber == 3)
        {
            // Digits come from floored division and remainder: 347 shows the sprites for 3, 4 and
            // 7.
            numberPos[0].sprite = number[Mathf.FloorToInt(GD.times / 100)];
            numberPos[1].sprite = number[Mathf.FloorToInt(GD.times / 10 % 10)];
            numberPos[2].sprite = number[Mathf.FloorToInt(GD.times % 10)];
        }
        if (MaxNumber == 4)
        {
            numberPos[0].sprite = number[Mathf.FloorToInt(GD.times / 1000)];
            numberPos[1].sprite = number[Mathf.FloorToInt(GD.times / 100 % 10)];
            numberPos[2].sprite = number[Mathf.FloorToInt(GD.times / 10 % 10)];
            numberPos[3].sprite = number[Mathf.FloorToInt(GD.times % 10)];
        }
    }

    public void revive()
    {
        // Goes back to one digit and hides children 1 to 3. The sprite for the first digit changes
        // on the next updateNumber call.
        MaxNumber = 1;
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(false);
       
    }
}
