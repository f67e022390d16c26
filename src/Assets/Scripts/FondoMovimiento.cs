/*
 * Shifts the sprite material's texture offset by how far the Player-tagged object moved since the
 * last frame, scaled per axis.
 */
using UnityEngine;

public class FondoMovimiento : MonoBehaviour
{
    [SerializeField]
    private Vector2 velocidadMovimiento;

    private Vector2 offset;
    private Material material;
    private Transform jugadorTransform;
    private Vector3 jugadorPosicionAnterior;

    private void Awake()
    {
        material = GetComponent<SpriteRenderer>().material;
        jugadorTransform = GameObject.FindGameObjectWithTag("Player").transform;
        jugadorPosicionAnterior = jugadorTransform.position;
    }

    private void Update()
    {
        Vector3 movimientoJugador = jugadorTransform.position - jugadorPosicionAnterior;
        // Each axis is scaled by its speed and by 0.1: a 2-unit move with speed 0.5 shifts the
        // texture by 0.1.
        offset = new Vector2(movimientoJugador.x * velocidadMovimiento.x * 0.1f, movimientoJugador.y * velocidadMovimiento.y * 0.1f);
        material.mainTextureOffset += offset;
        jugadorPosicionAnterior = jugadorTransform.position;
    }
}
