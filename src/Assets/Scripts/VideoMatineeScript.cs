using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class VideoMatineeScript : MonoBehaviour
{
    public string nextSceneName = "MenuInicial"; // Nombre de la escena a cargar después del video
    private VideoPlayer videoPlayer; // Referencia al componente VideoPlayer

    void Start()
    {
        videoPlayer = GetComponent<VideoPlayer>();
        videoPlayer.isLooping = false; // Asegurarse de que no se repita el video
        // With looping off, loopPointReached fires once at the end and starts the scene load.
        videoPlayer.loopPointReached += OnVideoEnd; // Detectar cuando el video termina
    }

    void OnVideoEnd(VideoPlayer vp)
    {
        // Cargar la escena especificada cuando el video termina
        SceneManager.LoadScene(nextSceneName);
    }
}
