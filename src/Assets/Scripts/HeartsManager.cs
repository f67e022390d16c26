using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class HeartsManager : MonoBehaviour
{
    public GameObject[] hearts;
    /// <summary>
    /// Number of hearts still shown; after the decrement it indexes the heart being removed.
    /// </summary>
    private int currentHeartIndex;

    void Start()
    {
        // Starts full: with 3 hearts, losses remove indices 2, 1 and then 0.
        currentHeartIndex = hearts.Length;
    }

    public void LoseHeart()
    {
        // Hits after the last heart are ignored, so game over is started only once.
        if (currentHeartIndex > 0)
        {
            currentHeartIndex--;

            // Activa la animación de desaparición del corazón actual
            Animator heartAnimator = hearts[currentHeartIndex].GetComponent<Animator>();
            // The damage sound plays only when this heart has an Animator.
            if (heartAnimator != null)
            {
                heartAnimator.SetTrigger("FadeOut");

                // Obtén el AudioSource junto con el sonido y reprodúcelo
                HeartSoundEffect soundEffect = GetComponent<HeartSoundEffect>();
                if (soundEffect != null)
                {
                    soundEffect.PlayDamageSound();
                }
                else
                {
                    Debug.LogWarning("El componente SoundEffect no está asignado en el objeto del jugador.");
                }
            }

            // Si el jugador no tiene vidas, inicia la corutina para cambiar de escena con un delay
            if (currentHeartIndex == 0)
            {
                // The game over coroutine runs on this object, so it must stay active for the two
                // seconds.
                StartCoroutine(GameOverWithDelay());
            }
        }
    }

    IEnumerator GameOverWithDelay()
    {
        // Espera 2 segundos antes de cambiar de escena
        yield return new WaitForSeconds(2);

        // Cambia de escena a la escena "Game Over"
        SceneManager.LoadScene("GameOverScene");
    }
}
