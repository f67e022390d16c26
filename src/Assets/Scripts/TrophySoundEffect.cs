using UnityEngine;

public class TrophySoundEffect : MonoBehaviour
{
    public AudioSource trophyAudioSource; // AudioSource para reproducir el sonido
    public AudioClip trophyClip;         // Clip con el sonido del trofeo

    void Start()
    {
        if (trophyAudioSource == null)
        {
            trophyAudioSource = GetComponent<AudioSource>(); // Autoajustar el AudioSource si no está asignado
        }

        // A warning here means every later PlayTrophySound call logs an error instead of playing.
        if (trophyAudioSource != null && trophyClip != null)
        {
            trophyAudioSource.clip = trophyClip; // Asignar el clip al AudioSource
        }
        else
        {
            Debug.LogWarning("TrophySoundEffect: Falta asignar AudioSource o AudioClip en el Inspector.");
        }
    }

    public void PlayTrophySound()
    {
        if (trophyAudioSource != null && trophyClip != null)
        {
            // PlayClipAtPoint uses a temporary object, so the sound keeps playing after the trophy
            // is destroyed; only this source's volume is used.
            AudioSource.PlayClipAtPoint(trophyClip, transform.position, trophyAudioSource.volume); // Reproducir el clip del trofeo
        }
        else
        {
            Debug.LogError("TrophySoundEffect: No se puede reproducir el sonido porque falta AudioSource o AudioClip.");
        }
    }
}
