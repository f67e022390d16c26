/*
 * Moves horizontally at a constant speed, and reverses and flips the sprite on hitting an
 * obstacle, player or enemy.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    public float moveSpeed = 2f;
    private Rigidbody2D rb2d;
    private float moveDirection = 1f;

    private Collider2D enemyCollider;
    private SpriteRenderer spriteRenderer;

    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        enemyCollider = GetComponent<Collider2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        // Only x is driven; keeping the current y leaves vertical motion to the physics.
        rb2d.velocity = new Vector2(moveDirection * moveSpeed, rb2d.velocity.y);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Obstacle") || collision.gameObject.CompareTag("Player") || collision.gameObject.CompareTag("Enemy"))
        {
            moveDirection = -moveDirection;

            Vector3 scale = transform.localScale;
            // Keeps the scale's size and takes the direction's sign: scale.x 2 becomes -2 when the
            // direction turns -1.
            scale.x = Mathf.Sign(moveDirection) * Mathf.Abs(scale.x);
            transform.localScale = scale;
        }
    }
}
