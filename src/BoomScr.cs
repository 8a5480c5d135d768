/*
 * Scatters eight child pieces outward for a short burst and then hides the object. Each enable
 * sets state to 1 and schedules disabl after tim seconds. Every physics step then moves each child
 * spd units along its own local z rotation.
 */
using UnityEngine;

public class BoomScr : MonoBehaviour {
    int state;
    float spd = 0.018f,tim = 0.4f;
    Vector3 vec;
    /// <summary>
    /// Awake fills this from the first eight children, so the object needs at least eight.
    /// </summary>
    Transform[] trs = new Transform[8];
    void Awake() {
        for (int i = 0; i < 8; i++) {
            trs[i] = transform.GetChild(i);
        }
    }
    void Start () {
		
	}
    void OnEnable() {
        state = 1;
        Invoke("disabl",tim);
    }
    void FixedUpdate () {
        if (state == 1) {
            for (int i = 0; i < 8; i++) {
                vec = trs[i].localPosition;
                // Example: a child rotated 90 degrees gets cos 0 and sin 1, so it moves 0.018 up
                // on y each step.
                vec.x += spd * Mathf.Cos(trs[i].localEulerAngles.z * Mathf.Deg2Rad);
                vec.y += spd * Mathf.Sin(trs[i].localEulerAngles.z * Mathf.Deg2Rad);
                trs[i].localPosition = vec;
            }
        }
    }
    void disabl() {
        gameObject.SetActive(false);
    }
}
