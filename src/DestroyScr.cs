using UnityEngine;

/// <summary>
/// Follows the target on x only, keeping its own y and z, and destroys anything that enters its
/// trigger.
/// </summary>
public class DestroyScr : MonoBehaviour {

    public Transform target;
    private Transform tr;
    Vector3 vec;

    // Start is called before the first frame update
    void Start() {
        tr = transform;
        vec = transform.position;
    }

    // Update is called once per frame
    void Update() {
        vec.x = target.position.x;
        tr.position = vec;
    }

   /// <summary>
   /// Destroys every object whose collider enters, whatever its tag.
   /// </summary>
   public void OnTriggerEnter2D (Collider2D collision) {
       Destroy(collision.gameObject);
   }

}
