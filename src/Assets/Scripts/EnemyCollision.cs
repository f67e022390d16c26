/*
 * Takes one heart from the assigned hearts manager whenever this object's collider touches one
 * tagged Player.
 */
using UnityEngine;

public class EnemyCollision : MonoBehaviour
{
    public HeartsManager heartsManager;

    void Start()
    {
        // Only logs the missing reference; collisions then do nothing.
        if (heartsManager == null)
        {
            Debug.LogError("HeartsManager no asignado en " + gameObject.name);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            if (heartsManager != null)
            {
                heartsManager.LoseHeart();
            }
        }
    }
}
