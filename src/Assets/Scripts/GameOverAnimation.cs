using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using System.Collections;

public class GameOverAnimation : MonoBehaviour
{
    public TextMeshProUGUI gameOverText; // Texto del "Game Over"
    public float animationDuration = 2f; // Duración de la animación
    public Color finalColor = Color.red; // Color final del texto
    public float finalFontSize = 100f;   // Tamaño final del texto
    public float delayBeforeRedirect = 3f; // Tiempo para regresar al menú principal

    void Start()
    {
        StartCoroutine(AnimateGameOver());
    }

    IEnumerator AnimateGameOver()
    {
        float elapsedTime = 0f;
        // Start values are read once, so every frame blends from the same origin.
        Color initialColor = gameOverText.color;
        float initialFontSize = gameOverText.fontSize;

        while (elapsedTime < animationDuration)
        {
            elapsedTime += Time.deltaTime;
            // Lerp clamps t, so an overshoot such as 2.1 / 2 = 1.05 on the last frame stays at the
            // final value.
            float t = elapsedTime / animationDuration;
            gameOverText.color = Color.Lerp(initialColor, finalColor, t);
            gameOverText.fontSize = Mathf.Lerp(initialFontSize, finalFontSize, t);
            yield return null;
        }

        // Exact final values are set because the loop ends on elapsed time, not on t equalling 1.
        gameOverText.color = finalColor;
        gameOverText.fontSize = finalFontSize;

        // Espera antes de redirigir
        yield return new WaitForSeconds(delayBeforeRedirect);
        // The wait before this is in scaled time and stalls while Time.timeScale is 0.
        SceneManager.LoadScene("MenuInicial"); // Asegúrate de tener una escena llamada "MenuInicial"
    }
}
