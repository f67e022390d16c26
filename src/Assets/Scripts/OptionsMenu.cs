using UnityEngine;
using UnityEngine.UI;

public class OptionsMenu : MonoBehaviour
{
    public GameObject optionsPanel;     // Panel de opciones dentro del menú de pausa
    public GameObject pauseMenu;        // Menú de pausa
    public Slider volumeSlider;         // Slider para controlar el volumen
    public AudioSource backgroundMusic; // Fuente de audio para la música de fondo

    /// <summary>
    /// The slider is synced from the music volume so the panel opens at the current level.
    /// </summary>
    public void ShowOptionsMenu()
    {
        // Activar el panel de opciones
        optionsPanel.SetActive(true);

        // Configurar el slider al volumen actual de la música
        volumeSlider.value = backgroundMusic.volume;
    }

    public void ReturnToPauseMenu()
    {
        // Cerrar el panel de opciones y mostrar el menú de pausa
        optionsPanel.SetActive(false);
        // Leaving options always shows the pause menu again and keeps time stopped.
        pauseMenu.SetActive(true);

        // Asegurarse de que el juego está pausado
        Time.timeScale = 0f;
    }

    /// <summary>
    /// At 0 backgroundMusic.volume is not set directly; it is muted only if it is among the active
    /// sources found.
    /// </summary>
    public void AdjustVolume(float volume)
    {
        if (volume == 0)
        {
            // Silenciar completamente
            SetVolumeForAllAudioSources(0f);
        }
        else
        {
            // Ajustar ambos volúmenes
            backgroundMusic.volume = volume;
            SetVolumeForAllAudioSources(volume);
        }
    }

    private void SetVolumeForAllAudioSources(float volume)
    {
        // Encuentra todos los AudioSources en la escena
        AudioSource[] allAudioSources = FindObjectsOfType<AudioSource>();
        // Only active objects are found, so sources enabled later keep their own volume.
        foreach (AudioSource source in allAudioSources)
        {
            source.volume = volume;
        }
    }
}
