using UnityEngine;

/// <summary>
/// Cannon bullet: flies at speed along the cannon's angle without gravity and removes itself when
/// it hits something. A bullet that kills carries a KillScr beside it.
/// </summary>
public class BulletScr : MonoBehaviour {
    public float speed;

    public void setSpeed(float angle) {
        Rigidbody2D rb = GetComponent<Rigidbody2D>();
        rb.gravityScale = 0;
        rb.velocity = new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad) * speed, Mathf.Sin(angle * Mathf.Deg2Rad) * speed);
    }

    void OnCollisionEnter2D(Collision2D other) {
        Destroy(gameObject);
    }
}
