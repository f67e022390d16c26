using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
    public GameObject canvasPrincipal;
    public GameObject canvasOpciones;

    // Método para abrir el menú de opciones
    public void ShowOptionsMenu()
    {
        // Only one canvas is shown at a time; each method hides one and shows the other.
        canvasPrincipal.SetActive(false);
        canvasOpciones.SetActive(true);
    }

    // Método para volver al menú principal
    public void ReturnToMainMenu()
    {
        canvasOpciones.SetActive(false);
        canvasPrincipal.SetActive(true);
    }

    // Método para salir del juego
    public void QuitGame()
    {
        Debug.Log("Saliendo del juego...");
        // Application.Quit does nothing in the editor, so the log is the only sign there.
        Application.Quit();
    }
}
