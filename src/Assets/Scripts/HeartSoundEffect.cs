using UnityEngine;

public class HeartSoundEffect : MonoBehaviour
{
    public AudioSource damageAudioSource;
    public AudioClip damageClip;

    /// <summary>
    /// Reproduce el sonido de daño del personaje.
    /// </summary>
    public void PlayDamageSound()
    {
        // Both must be set; otherwise nothing plays and an error is logged.
        if (damageAudioSource != null && damageClip != null)
        {
            StartCoroutine(PlaySoundWithDelay(1f));  // Retraso de 1 segundo
        }
        else
        {
            Debug.LogError("AudioSource o AudioClip no está asignado.");
        }
    }
    /// <summary>
    /// Scaled-time wait: while Time.timeScale is 0 the damage sound waits for time to resume.
    /// </summary>
    private System.Collections.IEnumerator PlaySoundWithDelay(float delay)
    {
        yield return new WaitForSeconds(delay);  // Espera el retraso
        damageAudioSource.PlayOneShot(damageClip);  // Reproduce el sonido
    }
}
