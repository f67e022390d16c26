using UnityEngine;
using TMPro;

public class EnemyManager : MonoBehaviour
{
    /// <summary>
    /// Stays 3 unless SetInitialEnemyCount replaces it.
    /// </summary>
    private int enemiesAlive = 3; // Contador inicial de enemigos
    public TextMeshProUGUI enemyCountText; // Texto UI para mostrar el número de enemigos
    public GameObject enemyIcon; // Ícono representativo del enemigo (opcional)

    void Start()
    {
        UpdateEnemyCount();
    }

    public void OnEnemyDefeated()
    {
        // Defeats past zero are ignored, so the counter never goes negative.
        if (enemiesAlive > 0)
        {
            enemiesAlive--;
            UpdateEnemyCount();
        }
    }

    private void UpdateEnemyCount()
    {
        // A count of 3 shows as "x3"; enemyCountText must be assigned.
        enemyCountText.text = "x" + enemiesAlive.ToString();
    }

    public void SetInitialEnemyCount(int count)
    {
        enemiesAlive = count;
        UpdateEnemyCount();
    }
}
