/*
 * Spins the object about y by rotate degrees every physics step. Unless BG is set, it also pulls
 * its Rigidbody vertically toward item's local height with force moving.
 */
using UnityEngine;

public class Objectcontrol : MonoBehaviour
{
    public bool BG;
    public float moving, maxdistance, rotate;
    Rigidbody rb;

    public GameObject item;
    // Use this for initialization
    void Start()
    {
        if (!BG)
            rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (!BG)
        {
            if (transform.localPosition.y > item.transform.localPosition.y)
            {
                rb.AddForce(-Vector3.up * moving);

                // Beyond maxdistance from item the velocity is cleared, so the object restarts
                // from rest under the pull instead of keeping its speed.
                if (transform.localPosition.y > item.transform.localPosition.y + maxdistance)
                    rb.velocity = Vector3.zero;
            }
            if (transform.localPosition.y < item.transform.localPosition.y)
            {
                rb.AddForce(Vector3.up * moving);
                if (transform.localPosition.y < item.transform.localPosition.y - maxdistance)
                    rb.velocity = Vector3.zero;
            }
            transform.Rotate(new Vector3(0f, rotate, 0f));
        }
        else
        {
            transform.Rotate(new Vector3(0f, rotate, 0f));
        }
    }
}
