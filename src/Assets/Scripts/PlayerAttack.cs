using UnityEngine;

public class PlayerAttack : MonoBehaviour
{
    public Collider2D attackArea; // El collider del área de ataque
    public float attackDuration = 0.5f; // Duración del ataque
    public int attackDamage = 1; // Cantidad de daño que inflige el ataque

    void Start()
    {
        attackArea.enabled = false; // Desactiva el área de ataque por defecto
    }

    public void PerformAttack()
    {
        // Each call runs its own timer; the first timer to end disables the area, even if a later
        // attack began.
        StartCoroutine(AttackCoroutine()); // Inicia la corutina de ataque
    }

    private System.Collections.IEnumerator AttackCoroutine()
    {
        attackArea.enabled = true; // Activa el área de ataque
        yield return new WaitForSeconds(attackDuration); // Espera la duración del ataque
        attackArea.enabled = false; // Desactiva el área de ataque
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Verifica si el objeto tiene la etiqueta "Enemy"
        if (other.CompareTag("Enemy"))
        {
            // Enemy-tagged objects without an Enemy component take no damage here.
            Enemy enemy = other.GetComponent<Enemy>();
            if (enemy != null)
            {
                // Aplica el daño al enemigo
                enemy.TakeDamage(attackDamage);
            }
        }
    }
}
