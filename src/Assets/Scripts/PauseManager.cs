using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseManager : MonoBehaviour
{
    public GameObject MenuPausa;        // Menú de pausa
    public GameObject OptionsMenuPanel; // Panel de opciones
    private bool isPaused = false;      // Estado del juego

    void Start()
    {
        // Asegurarse de que los menús están ocultos al inicio
        MenuPausa.SetActive(false);
        OptionsMenuPanel.SetActive(false);
    }

    void Update()
    {
        // Alternar pausa con la tecla "Escape"
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // isPaused is the only pause record; Escape from the options panel resumes and hides
            // both panels.
            if (isPaused)
                ResumeGame();
            else
                PauseGame();
        }
    }

    public void PauseGame()
    {
        // Pausar el juego
        MenuPausa.SetActive(true);
        Time.timeScale = 0f; // Detener el tiempo
        isPaused = true;
    }

    public void ResumeGame()
    {
        // Reanudar el juego
        MenuPausa.SetActive(false);
        // Options is hidden too, so resuming never leaves a panel over the running game.
        OptionsMenuPanel.SetActive(false);
        Time.timeScale = 1f; // Reanudar el tiempo
        isPaused = false;
    }

    /// <summary>
    /// Time stays stopped and isPaused stays true while options are open.
    /// </summary>
    public void OpenOptions()
    {
        // Mostrar el panel de opciones y ocultar el menú de pausa
        MenuPausa.SetActive(false);
        OptionsMenuPanel.SetActive(true);
    }

    public void CloseOptions()
    {
        // Regresar al menú de pausa y ocultar el panel de opciones
        OptionsMenuPanel.SetActive(false);
        MenuPausa.SetActive(true);
    }

    public void ExitToGameOver()
    {
        // Asegurarse de que el tiempo vuelve a correr antes de cambiar de escena
        Time.timeScale = 1f; // Restaurar el tiempo normal
        // timeScale is reset first because the next scene's timed waits would stall at 0.
        SceneManager.LoadScene("GameOverScene"); // Cambiar a la escena de Game Over
    }
}
