using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverManager : MonoBehaviour
{
    public float delayBeforeRedirect = 3f; // Tiempo en segundos antes de cambiar de escena.

    void Start()
    {
        // Llama a la función GoToMainMenu después del tiempo especificado.
        Invoke("GoToMainMenu", delayBeforeRedirect);
    }

    /// <summary>
    /// Called by name through Invoke; renaming it stops the delayed scene change.
    /// </summary>
    void GoToMainMenu()
    {
        // Carga la escena del menú principal.
        SceneManager.LoadScene("MenuInicial");
    }
}
