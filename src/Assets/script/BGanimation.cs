/*
 * Drives a legacy Animation clip. With spaceTime 0 it ping-pongs forever; otherwise it plays once
 * and replays after resting spaceTime seconds, and a nonzero offset holds back the first play by
 * offset seconds.
 */
using UnityEngine;

public class BGanimation : MonoBehaviour
{
    public float offset;
    public float spaceTime;
    public float speed;
    public string clipName;
    public AnimationClip clip;
    Animation ani;
    float t;
    bool noSpaceTime, delay;

    // Use this for initialization
    void Start()
    {
        clip.legacy = true;
        ani = transform.GetComponent<Animation>();
        foreach (AnimationState state in ani) state.speed = speed;

        if(spaceTime == 0f)
            ani.wrapMode = WrapMode.PingPong;
        else
        {
            noSpaceTime = true;
            ani.wrapMode = WrapMode.Once;
        }
        if(offset != 0f)
        {
            delay = true;
            ani.Stop(clipName);
        }
    }

    private void FixedUpdate()
    {
        if (noSpaceTime && !delay)
        {
            // The gap timer advances only while the state's normalized time reads zero, which
            // happens once the Once clip has finished and rewound.
            if (ani[clipName].normalizedTime == 0f)
            {
                t += 1f * Time.deltaTime;
                if (t >= spaceTime)
                {
                    t = 0f;
                    ani.Play(clipName);
                }
            }
        }
        // delay and the gap timer share t, and the gap branch is skipped while delay is set;
        // offset 1.5 starts the clip after about 1.5 s.
        if(delay)
        {
            t += 1f * Time.deltaTime;
            if(t >= offset)
            {
                t = 0f;
                ani.Play(clipName);
                delay = false;
            }
        }
    }
}
