/*
 * Copies the assigned material's color onto this object's own renderer material in Awake.
 */
using UnityEngine;

public class CornerScr : MonoBehaviour {
    public Material mat;
    void Awake() {
        GetComponent<MeshRenderer>().material.color = mat.color;
    }
    void Update () {
	}
}
