using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuInicial : MonoBehaviour
{
    // Método para la escena principal del juego
    public void Jugar()
    {
        // Carga la siguiente escena en el orden de construcción
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    // Método para salir del juego
    public void Salir()
    {
        Debug.Log("Salir...");
        Application.Quit();
    }
    public void AbrirOpciones()
    {
        // Loads by name, so MenuOpciones must be listed in the build settings or loading fails.
        SceneManager.LoadScene("MenuOpciones"); // Asegúrate de que esta escena exista
    }

}
