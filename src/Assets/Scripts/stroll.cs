/*
 * Moves the catcher one half-unit step on the x/z grid per swipe, mapping diagonal screen swipes
 * to the four axis directions. Update reads the mouse or first touch, and a drag longer than 20
 * pixels fires once per press. FixedUpdate then animates either the step or, at an edge, a short
 * bump that returns to the start. The positive edge is fixed at 0.5, while the negative edge
 * widens with the ground's type.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class stroll : MonoBehaviour {
    private Animation ani;
    private bool blocked;
    private bool moving;
    private int movedirect;
    private float t;
    private float t2;
    private float startpos;
    private float expendborder;
    private ground GD;
    private bool tap;
    private Vector2 startTouch;
    private Vector2 swipeDelta;
    private bool isDraging;

    private bool teach;
    private groundTeach GD2;
    public Vector2 SwipeDelta { get { return swipeDelta; } }

    // Use this for initialization
    void Start() {
        ani = transform.GetComponent<Animation>();
        // The scene name decides whether groundTeach or ground supplies type.
        if (SceneManager.GetActiveScene().name == "teachStage") {
            teach = true;
            GD2 = GameObject.Find("ground").GetComponent<groundTeach>();
        } else
            GD = GameObject.Find("ground").GetComponent<ground>();
    }

    // Update is called once per frame
    void Update() {

        if (Input.GetMouseButtonDown(0)) {
            tap = true;
            isDraging = true;
            startTouch = Input.mousePosition;
            // expendborder widens the negative edge by half a unit per type above 3. For example,
            // type 5 gives 1, so the lower bound becomes -1.5.
            if (!teach)
                expendborder = (GD.type - 3) * 0.5f;
            else
                expendborder = (GD2.type - 3) * 0.5f;
        } else if (Input.GetMouseButtonUp(0)) {
            isDraging = false;
            Reset();
        }

        if (Input.touches.Length > 0){
            if (Input.touches[0].phase == TouchPhase.Began) {
                isDraging = true;
                tap = true;
                startTouch = Input.touches[0].position;
                if (!teach)
                    expendborder = (GD.type - 3) * 0.5f;
                else
                    expendborder = (GD2.type - 3) * 0.5f;
            } else if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled) {
                isDraging = false;
                Reset();
            }
        }

        swipeDelta = Vector2.zero;
        if (isDraging) {
            if (Input.touches.Length > 0)
                swipeDelta = Input.touches[0].position - startTouch;
            else if (Input.GetMouseButton(0))
                swipeDelta = (Vector2)Input.mousePosition - startTouch;
        }

        // Clearing tap makes one press give one move. expendborder is read again here in case the
        // ground type changed during the drag.
        if (swipeDelta.magnitude > 20 && tap) {
            if (!teach)
                expendborder = (GD.type - 3) * 0.5f;
            else
                expendborder = (GD2.type - 3) * 0.5f;

            tap = false;
            // Up-right moves +x, up-left +z, down-left -x and down-right -z. A drag whose x or y
            // is exactly zero moves nothing.
            if (swipeDelta.y > 0 && swipeDelta.x > 0) {
                startpos = transform.position.x;
                movedirect = 1;
                // At or past 0.5 the step is refused and the blocked bump plays instead.
                if (transform.position.x < 0.5f)
                    moving = true;
                else
                    blocked = true;
            }
            if (swipeDelta.y > 0 && swipeDelta.x < 0) {
                startpos = transform.position.z;
                movedirect = 2;
                if (transform.position.z < 0.5f)
                    moving = true;
                else
                    blocked = true;

            }
            if (swipeDelta.y < 0 && swipeDelta.x < 0) {
                movedirect = 3;
                startpos = transform.position.x;
                if (transform.position.x > -0.5f - expendborder)
                    moving = true;
                else
                    blocked = true;

            }
            if (swipeDelta.y < 0 && swipeDelta.x > 0) {
                movedirect = 4;
                startpos = transform.position.z;
                if (transform.position.z > -0.5f - expendborder)
                    moving = true;
                else
                    blocked = true;

            }
        }
    }

    private void Reset() {
        startTouch = swipeDelta = Vector2.zero;
        isDraging = false;
    }
    /// <summary>
    /// t advances by one per physics step and is shared by both animations.
    /// </summary>
    void FixedUpdate() {
        if (moving) {
            // The step takes two physics steps: at t = 1 it lerps halfway from the current
            // position toward startpos ± 0.5, and at t = 2 it lands exactly there. The height
            // stays pinned at 5.2 throughout.
            if (t <= 1) {
                t += 1f;
                if (movedirect == 1)
                    transform.position = new Vector3(Mathf.Lerp(transform.position.x, startpos + 0.5f, t / 2f), 5.2f, transform.position.z);
                if (movedirect == 2)
                    transform.position = new Vector3(transform.position.x, 5.2f, Mathf.Lerp(transform.position.z, startpos + 0.5f, t / 2f));
                if (movedirect == 3)
                    transform.position = new Vector3(Mathf.Lerp(transform.position.x, startpos - 0.5f, t / 2f), 5.2f, transform.position.z);
                if (movedirect == 4)
                    transform.position = new Vector3(transform.position.x, 5.2f, Mathf.Lerp(transform.position.z, startpos - 0.5f, t / 2f));
            } else {
                t = 0;
                moving = false;
            }
        }
        // The bump runs five steps, t = 1 to 5. It lerps from just past the edge (0.6, or -0.6 -
        // expendborder) back to startpos, at t/5 = 0.2 up to 1.
        if (blocked) {
            if (t <= 4) {
                t += 1;
                if (movedirect == 1)
                    transform.position = new Vector3(Mathf.Lerp(0.6f, startpos, t / 5f), 5.2f, transform.position.z);
                if (movedirect == 2)
                    transform.position = new Vector3(transform.position.x, 5.2f, Mathf.Lerp(0.6f, startpos, t / 5f));
                if (movedirect == 3)
                    transform.position = new Vector3(Mathf.Lerp(-0.6f - expendborder, startpos, t / 5f), 5.2f, transform.position.z);
                if (movedirect == 4)
                    transform.position = new Vector3(transform.position.x, 5.2f, Mathf.Lerp(-0.6f - expendborder, startpos, t / 5f));
            } else {
                t = 0;
                blocked = false;
            }
        }
    }
}
