/*
 * Tilts the camera with the device's accelerometer. The y tilt read once in Start becomes the
 * neutral pose, and each frame the camera eases toward an x,y offset scaled by minMaxX and
 * minMaxY, at most 0.017 units per frame, with z held at -10.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class CameraAcsScr : MonoBehaviour
{

    Transform tr;

    public float minMaxX;
    public float minMaxY;

    Vector2 vec2;
    Vector3 vec;
    Vector3 v2;

    float speed = 0.017f;

    // Use this for initialization
    void Awake()
    {
        tr = transform;
        v2.z = -10;
    }

    // Use this for initialization
    void Start()
    {
        vec2 = Input.acceleration;

        // The neutral y is clamped to ±0.6; for example a start reading of -0.9 becomes -0.6, so a
        // later reading of -0.4 gives an offset of 0.2 × minMaxY.
        if (vec2.y > 0.6f)
        {
            vec2.y = 0.6f;
        }

        if (vec2.y < -0.6f)
        {
            vec2.y = -0.6f;
        }

    }

    // Update is called once per frame
    void Update()
    {

        vec = Input.acceleration;

        v2.x = vec.x * minMaxX;
        // Only y is measured against the neutral pose and clamped to ±minMaxY; x is used raw and
        // is not clamped.
        v2.y = ((vec.y - vec2.y) * minMaxY);

        if (v2.y > minMaxY)
        {
            v2.y = minMaxY;
        }

        if (v2.y < -minMaxY)
        {
            v2.y = -minMaxY;
        }

        tr.position = Vector3.MoveTowards(tr.position,v2,speed);

    }

}
