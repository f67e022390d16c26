/*
 * When the player enters this trigger, counts the trophy with the manager, plays its sound if
 * present, then destroys the trophy object.
 */
using UnityEngine;

public class Trofeo : MonoBehaviour
{
    public TrofeoManager trofeoManager;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            trofeoManager.RecogerTrofeo();

            // Reproducir el sonido del trofeo
            TrophySoundEffect soundEffect = GetComponent<TrophySoundEffect>();
            if (soundEffect != null)
            {
                soundEffect.PlayTrophySound();
            }

            Destroy(gameObject); // Eliminar el trofeo
        }
    }
}
