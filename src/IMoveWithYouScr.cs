/*
 * A component with a single private Transform field and no methods.
 */
using UnityEngine;

public class IMoveWithYouScr : MonoBehaviour {
    Transform tr;
}
