/*
 * Holds a single public isFinish flag, false by default, for other components to set and read.
 */
using UnityEngine;

public class MeFinishedScr : MonoBehaviour {
    public bool isFinish=false;
}
