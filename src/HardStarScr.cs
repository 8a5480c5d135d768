/*
 * Hides itself unless hard mode is on. When an object tagged Player touches it, it marks the red
 * star on the UI, sets the star flag and removes itself.
 */
using UnityEngine;

public class HardStarScr : MonoBehaviour {
    void Awake() {
        if (!MyConst.isHard) {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update() {
        
    }

    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag=="Player") {
            gameUIscr.instance.fss.setRedStar();
            gameUIscr.instance.isStar=true;
            Destroy(gameObject);
        }
    }
}
