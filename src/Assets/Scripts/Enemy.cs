/*
 * Subtracts damage from health; at zero or below, the enemy plays its death sound, reports to its
 * manager, and is destroyed.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public int health = 1;
    public EnemyManager enemyManager;

    public void TakeDamage(int damage)
    {
        health -= damage;

        if (health <= 0)
        {
            // The sound component is optional; a missing one is skipped.
            EnemySoundEffect soundEffect = GetComponent<EnemySoundEffect>();
            if (soundEffect != null)
            {
                soundEffect.PlayDieSound();
            }
            Die();
        }
    }

    void Die()
    {
        if (enemyManager != null)
        {
            enemyManager.OnEnemyDefeated();
        }

        Destroy(gameObject);
    }
}
