/*
 * Counts device shakes from the accelerometer. After enough shakes, it swaps to the next object in
 * states, looping around, and plays a sound when sound is on.
 */
using UnityEngine;

public class ShakeForDestroy : MonoBehaviour
{
    public GameObject[] states;
    Vector3 vec;
    /// <summary>
    /// Each axis flag turns false when that axis drops below -0.4 and true again above 0.4, and
    /// each flip adds one. The band between the two limits keeps small jitter from adding counts.
    /// </summary>
    bool sX = true, sY = true, sZ = true;
    int counter = 0, state = 0;

    AudioSource aus;

    void Awake()
    {
        aus = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        vec = Input.acceleration;
        if (vec.x < -0.4f && sX)
        {
           
            sX = false;
            counter++;
        }
        if (vec.y < -0.4f && sY)
        {
            sY = false;
            counter++;
        }
        if (vec.z < -0.4f && sZ)
        {
            sZ = false;
            counter++;
        }


        if (vec.x > 0.4f && !sX)
        {
            sX = true;
            counter++;
        }
        if (vec.y > 0.4f && !sY)
        {
            sY = true;
            counter++;
        }
        if (vec.z > 0.4f && !sZ)
        {
            sZ = true;
            counter++;
        }

        // Nine flips in any mix of axes advance the state and reset the count.
        if (counter > 8)
        {
            counter = 0;
            states[state].SetActive(false);
            state++;
            // Past the last entry, the state wraps back to the first.
            if (state >= states.Length)
                state = 0;
            if (MyConst.isSound)
                aus.Play();
            states[state].SetActive(true);

        }

    }
}
