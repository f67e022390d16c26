using UnityEngine;

public class EnemySoundEffect : MonoBehaviour
{
    public AudioSource dieAudioSource;
    public AudioClip dieClip;

    void Start()
    {
        if (dieAudioSource != null && dieClip != null)
        {
            // Asigna el clip al AudioSource
            dieAudioSource.clip = dieClip;
        }
    }

    /// <summary>
    /// Reproduce el sonido de muerte del personaje.
    /// </summary>
    public void PlayDieSound()
    {
        if (dieAudioSource != null && dieClip != null)
        {
            // PlayClipAtPoint plays on a temporary object, so the sound outlives the enemy
            // destroyed right after.
            AudioSource.PlayClipAtPoint(dieClip, transform.position, dieAudioSource.volume);
        }
    }
}
