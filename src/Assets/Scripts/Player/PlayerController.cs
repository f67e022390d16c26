using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float walkSpeed = 5f;      // Velocidad de caminar
    public float jumpHeight = 0.5f;    // Altura máxima del salto
    public float animationDuration = 0.5f; // Duración del salto y caminado
    private Animator animator;
    private Rigidbody2D rb;
    private bool isWalking;
    private float gravity;
    private float jumpForce;

    // Referencia al script PlayerAttack
    public PlayerAttack playerAttack;

    // Referencia al script HeartsManager
    public HeartsManager heartsManager;

    void Start()
    {
        animator = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();

        // Calcula la gravedad y la fuerza de salto necesarias para alcanzar la altura deseada
        gravity = Mathf.Abs(Physics2D.gravity.y);
        // Launch speed from v² = 2gh: with gravity 9.81 and height 0.5, jumpForce is about 3.13.
        jumpForce = Mathf.Sqrt(2 * gravity * jumpHeight);
    }

    void Update()
    {
        HandleMovement();
        HandleJump();
        HandleAttack();
    }

    void HandleMovement()
    {
        // Movimiento horizontal
        float horizontalInput = Input.GetAxis("Horizontal");
        // Axis values under 0.01 count as idle for the animation but still move the player.
        isWalking = Mathf.Abs(horizontalInput) > 0.01f;

        animator.SetBool("isWalking", isWalking);

        // Cambia la escala del personaje para reflejarlo si se mueve hacia la izquierda
        if (horizontalInput > 0)
        {
            // Facing sets scale to exactly ±1, overriding any other X scale on this object.
            transform.localScale = new Vector3(1, 1, 1);
        }
        else if (horizontalInput < 0)
        {
            transform.localScale = new Vector3(-1, 1, 1); // Invierte la escala en X
        }

        // Mueve el personaje horizontalmente
        transform.Translate(Vector2.right * horizontalInput * walkSpeed * Time.deltaTime);
    }

    /// <summary>
    /// Grounded means near-zero vertical speed, which is also true at the top of an arc.
    /// </summary>
    void HandleJump()
    {
        // Salto: verificamos si la tecla Espacio está presionada y si está en el suelo
        if (Input.GetKeyDown(KeyCode.Space) && Mathf.Abs(rb.velocity.y) < 0.01f)
        {
            animator.SetBool("isJumping", true);

            // Aplica la fuerza de salto calculada
            rb.velocity = new Vector2(rb.velocity.x, jumpForce);
            // A missing SoundEffect throws here, after the jump velocity has been applied.
            GetComponent<SoundEffect>().PlayJumpSound();
        }

        // Finaliza la animación de salto si está en el suelo
        if (rb.velocity.y == 0)
        {
            animator.SetBool("isJumping", false);
        }
    }

    void HandleAttack()
    {
        // Ataque: verificamos si la tecla "Enter" está presionada
        if (Input.GetKeyDown(KeyCode.Return))
        {
            animator.SetTrigger("Attack");
            // playerAttack must be assigned; each press starts a new attack window even if one is
            // running.
            playerAttack.PerformAttack(); // Activa el área de ataque
            GetComponent<SoundEffect>().PlayAttackSound(); // Reproduce el sonido del ataque
        }
    }
}
