using UnityEngine;

/// <summary>
/// Marker that GameScr finds in a level; it has no behaviour.
/// </summary>
public class ttStuffScr : MonoBehaviour {
}
