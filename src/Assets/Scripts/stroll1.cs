/*
 * Steps the catcher half a unit along x or z per press, reading only the mouse and the ground
 * component. Instead of a drag threshold, it samples the pointer about a twelfth of a second after
 * the press and uses the direction from the press point.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class stroll1 : MonoBehaviour {
    private bool moving;
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    private int movedirect;
    private float t;
    private float t2;
    private float startpos;
    private float expendborder;
    private bool mousedown;
    private ground GD;

    // Use this for initialization
    void Start() {
        GD = GameObject.Find("ground").GetComponent<ground>();
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetMouseButtonDown(0)) {
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            // On press, expendborder widens the negative edge by half a unit per ground type above
            // 3.
            expendborder = (GD.type - 3) * 0.5f;
            mousedown = true;
        }
        if (mousedown)
            t2 += 24 * Time.deltaTime;
        // t2 grows by 24 per second, so it reaches 2 after about 1/12 s. The pointer is read then,
        // whether or not the button is still held.
        if (t2 >= 2) {
            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

            // Only the signs of the normalized vector are used, so swipe length does not matter.
            currentSwipe.Normalize();

            // New directions are ignored while a step is still animating.
            if (!moving) {
                // Up-right is +x, up-left +z, down-left -x and down-right -z. A step toward an
                // edge already past its bound is skipped.
                if (currentSwipe.y > 0 && currentSwipe.x > 0) {
                    if (transform.position.x < 0.5f) {
                        movedirect = 1;
                        moving = true;
                        startpos = transform.position.x;
                    }
                }
                if (currentSwipe.y > 0 && currentSwipe.x < 0) {
                    if (transform.position.z < 0.5f) {
                        movedirect = 2;
                        moving = true;
                        startpos = transform.position.z;
                    }

                }
                if (currentSwipe.y < 0 && currentSwipe.x < 0) {
                    if (transform.position.x > -0.5f - expendborder) {
                        movedirect = 3;
                        moving = true;
                        startpos = transform.position.x;
                    }

                }
                if (currentSwipe.y < 0 && currentSwipe.x > 0) {
                    if (transform.position.z > -0.5f - expendborder) {
                        movedirect = 4;
                        moving = true;
                        startpos = transform.position.z;
                    }

                }

            }
            // Clearing mousedown and t2 means each press is sampled only once.
            t2 = 0;
            mousedown = false;
        }
    }
    void FixedUpdate() {
        if (moving) {
            // The step takes three physics steps, lerping at t/3 = 1/3, 2/3 and 1 toward startpos
            // ± 0.5, so the last one lands exactly. The height stays at 4.
            if (t <= 2) {
                t += 1f;
                if (movedirect == 1)
                    transform.position = new Vector3(Mathf.Lerp(transform.position.x, startpos + 0.5f, t / 3f), 4, transform.position.z);
                if (movedirect == 2)
                    transform.position = new Vector3(transform.position.x, 4, Mathf.Lerp(transform.position.z, startpos + 0.5f, t / 3f));
                if (movedirect == 3)
                    transform.position = new Vector3(Mathf.Lerp(transform.position.x, startpos - 0.5f, t / 3f), 4, transform.position.z);
                if (movedirect == 4)
                    transform.position = new Vector3(transform.position.x, 4, Mathf.Lerp(transform.position.z, startpos - 0.5f, t / 3f));
            } else {
                t = 0;
                moving = false;
            }
        }

    }
}
