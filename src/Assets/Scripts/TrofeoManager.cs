using UnityEngine;
using TMPro; // Asegúrate de que TMP esté importado correctamente

public class TrofeoManager : MonoBehaviour
{
    public TextMeshProUGUI trofeoCountText; // Texto del ContadorTrofeos
    public int totalTrofeos = 3; // Total de trofeos en el nivel
    private int trofeosRecogidos = 0;

    void Start()
    {
        ActualizarTextoTrofeo();
    }

    public void RecogerTrofeo()
    {
        // Pickups beyond totalTrofeos do not raise the count, so the text stops at e.g. 3/3.
        if (trofeosRecogidos < totalTrofeos)
        {
            trofeosRecogidos++;

            // Reproducir sonido del trofeo
            TrophySoundEffect soundEffect = GetComponent<TrophySoundEffect>();
            // Plays only if a TrophySoundEffect is on the manager's own object.
            if (soundEffect != null)
            {
                soundEffect.PlayTrophySound();
            }

            ActualizarTextoTrofeo();
        }

        // Avisar cuando todos los trofeos sean recogidos
        if (trofeosRecogidos >= totalTrofeos)
        {
            // Logged on every pickup once the total is reached, not just the first time.
            Debug.Log("¡Todos los trofeos han sido recogidos!");
        }
    }

    private void ActualizarTextoTrofeo()
    {
        trofeoCountText.text = trofeosRecogidos.ToString() + "/" + totalTrofeos.ToString(); // Actualizar el texto
    }
}
