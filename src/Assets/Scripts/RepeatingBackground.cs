using UnityEngine;

public class RepeatingBackground : MonoBehaviour
{
    public float backgroundWidth; // Ancho del fondo (asignado manualmente)
    private Transform[] backgrounds; // Arreglo de los fondos hijos
    private Camera mainCamera;

    void Start()
    {
        mainCamera = Camera.main;

        // Obtén los fondos hijos
        backgrounds = new Transform[transform.childCount];
        // Children are laid out side by side: width 10 gives x = 0, 10, 20, and each later one
        // sits 0.01 closer in z so overlaps draw in fixed order.
        for (int i = 0; i < transform.childCount; i++)
        {
            backgrounds[i] = transform.GetChild(i);

            // Ajusta que todos los fondos estén centrados verticalmente en el mismo punto
            backgrounds[i].position = new Vector3(i * backgroundWidth, backgrounds[i].position.y, backgrounds[i].position.z - i * 0.01f);
        }
    }

    void LateUpdate()
    {
        // Half the visible width of an orthographic camera: size 5 at 16:9 gives about 8.9.
        float cameraHalfWidth = mainCamera.orthographicSize * mainCamera.aspect;

        foreach (Transform bg in backgrounds)
        {
            // Reposiciona si el fondo está completamente fuera del margen derecho
            if (mainCamera.transform.position.x > bg.position.x + backgroundWidth / 2 + cameraHalfWidth)
            {
                // Jumps a full cycle: 3 tiles of width 10 move 30 units, past the far end of the
                // row.
                bg.position += new Vector3(backgroundWidth * backgrounds.Length, 0f, 0f);
            }

            // Reposiciona si el fondo está completamente fuera del margen izquierdo
            else if (mainCamera.transform.position.x < bg.position.x - backgroundWidth / 2 - cameraHalfWidth)
            {
                bg.position -= new Vector3(backgroundWidth * backgrounds.Length, 0f, 0f);
            }
        }
    }
}
