using UnityEngine;

public class SoundEffect : MonoBehaviour
{
    public AudioSource jumpAudioSource;  // Fuente de audio para el salto
    public AudioSource attackAudioSource; // Fuente de audio para el ataque

    public AudioClip jumpClip;           // Clip de sonido de salto
    public AudioClip attackClip;         // Clip de sonido de ataque

    /// <summary>
    /// Missing sources or clips are tolerated; the Play methods then do nothing.
    /// </summary>
    void Start()
    {
        // Asigna los clips de sonido a las fuentes de audio
        if (jumpAudioSource != null && jumpClip != null)
        {
            jumpAudioSource.clip = jumpClip;
        }

        if (attackAudioSource != null && attackClip != null)
        {
            attackAudioSource.clip = attackClip;
        }
    }

    // Método para reproducir el sonido de salto
    public void PlayJumpSound()
    {
        if (jumpAudioSource != null && jumpClip != null)
        {
            // PlayOneShot takes the clip directly and lets repeated jumps overlap instead of
            // restarting.
            jumpAudioSource.PlayOneShot(jumpClip);
        }
    }

    // Método para reproducir el sonido de ataque
    public void PlayAttackSound()
    {
        if (attackAudioSource != null && attackClip != null)
        {
            // PlayOneShot takes the clip directly and lets rapid attacks overlap.
            attackAudioSource.PlayOneShot(attackClip);
        }
    }
}
