/*
 * Scales a UI element in a two-phase pop. It grows by 0.04 per frame until it is clamped at 0.9,
 * then shrinks by 0.006 per frame until it settles at 0.8, where it stays.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class AdsButtonApear : MonoBehaviour
{

    RectTransform rt;
    /// <summary>
    /// Z stays at 1 so only x and y animate; starting from 0, the first frame sets the scale to
    /// 0.04.
    /// </summary>
    Vector3 vec = new Vector3(0, 0, 1);
    float spd1 = 0.04f;
    float spd2 = -0.006f;
    /// <summary>
    /// 0 means growing, 1 shrinking, 2 finished; at 2 neither branch runs, so the scale is left at
    /// 0.8.
    /// </summary>
    int state = 0;

    // Use this for initialization
    void Awake()
    {
        rt = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {

        if (state == 0)
        {
            vec.x += spd1;
            vec.y += spd1;

            if (vec.x >= 0.9f)
            {
                vec.x = 0.9f;
                vec.y = 0.9f;
                state = 1;
            }

            rt.localScale = vec;
        }

        if (state == 1)
        {
            vec.x += spd2;
            vec.y += spd2;

            if (vec.x <= 0.8f)
            {
                vec.x = 0.8f;
                vec.y = 0.8f;
                state = 2;
            }

            rt.localScale = vec;
        }

    }

}
