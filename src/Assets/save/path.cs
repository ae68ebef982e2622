/*
 * Blinks the material colour on fixed steps. t rises from 0 to 50, blending from Sta toward
 * changeColor, then falls back. The object destroys itself when t drops below -1, about a hundred
 * fixed steps after it starts.
 */
using UnityEngine;

public class path : MonoBehaviour
{
    Material mt;
    public Color Sta;
    public Color changeColor;
    Color changeLerp;
    float t;
    bool reverse;
    void Start()
    {
        mt = transform.GetComponent<Renderer>().material;
        mt.SetColor("_Color", Sta);
    }
    void FixedUpdate()
    {
        // t / 50 is the blend weight, so t 25 gives a colour halfway between the two.
        changeLerp = Color.Lerp(Sta, changeColor, t / 50);
        mt.SetColor("_Color", changeLerp);

        if (!reverse)
        {
            t++;
        }
        else
        {
            t--;
        }

        if(t >= 50)
        {
            reverse = true;
        }
        if(t < -1)
        {
            Destroy(transform.gameObject);
        }


    }
}
