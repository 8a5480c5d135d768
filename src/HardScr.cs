using UnityEngine;

/// <summary>
/// Base for hard-mode tweaks: DoHard runs once, in Awake, when hard mode is on.
/// </summary>
public class HardScr : MonoBehaviour {
    /// <summary>
    /// Works only if isHard is set before the scene loads; turning it on later does nothing here.
    /// </summary>
    void Awake() {
        if (MyConst.isHard) {
            DoHard();
        }
    }

    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    public virtual void DoHard() {
    }
}
