using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    private Rigidbody2D rb2D;

    public float runspeed = 2f;
    public float jump = 3f;
    public GameObject bullet_1;
    public Transform firePoint;
    public float bulletSpeed = 20f;
    public AudioSource gunShotSound;
    // Usar boolean para verificar si el player mira a la derecha
    private bool isFacingRight = true;

    void Start()
    {
        // Obtener referencia al rigidbody del player
        rb2D = GetComponent<Rigidbody2D>();
    }
    void FixedUpdate()
    {
        #region Movimiento
        // Mover hacia la derecha
        if (Input.GetKey("d") || Input.GetKey("right"))
        {
            // Only x is replaced, keeping the vertical speed from gravity and jumps.
            rb2D.velocity = new Vector2(runspeed, rb2D.velocity.y);

            //Esto se usa para mirar a la derecha, solo dispara a la derecha
            if (!isFacingRight)
            {
                // Flip only when direction changes, since each call rotates another 180 degrees.
                Flip();
            }
        }
        // Mover hacia la izquierda
        else if (Input.GetKey("a") || Input.GetKey("left"))
        {
            // Usar numero negativo en la velocidad
            rb2D.velocity = new Vector2(-runspeed, rb2D.velocity.y);

            //Esto se usa para mirar a la izquierda, solo dispara a la izquierda
            if (isFacingRight)
            {
                Flip();
            }
        }
        else
        {
            // No hay movimiento horizontal
            rb2D.velocity = new Vector2(0, rb2D.velocity.y);
        }
        // Salto
        if (Input.GetKey("space") && CheckGround.isGrounded)
        {
            // Sets y velocity directly, so every jump starts at the same upward speed regardless
            // of falling speed.
            rb2D.velocity = new Vector2(rb2D.velocity.x, jump);
        }
        #endregion
    }
    // El clic dura un frame: se lee en Update y no en el paso de física
    void Update()
    {
        #region Shoot
        // Disparar con el clic izquierdo del mouse
        if (Input.GetMouseButtonDown(0)) // 0 es el botón izquierdo
        {
            Shoot();
        }
        #endregion
    }
    void Shoot()
    {
        if (bullet_1 == null)
        {
            Debug.LogError("¡El prefab de la bala no está asignado!");
            return;
        }

        // Reproducir el sonido de disparo
        gunShotSound.Play();
        // Determinar la dirección del disparo
        Vector2 shootDirection = isFacingRight ? Vector2.right : Vector2.left;

        // Instanciar una bala en la posición de firePoint
        GameObject bullet = Instantiate(bullet_1, firePoint.position, Quaternion.identity);

        if (bullet != null)
        {
            // Obtener el Rigidbody2D de la bala y aplicar velocidad
            Rigidbody2D rb = bullet.GetComponent<Rigidbody2D>();
            if (rb != null)
            {
                rb.velocity = shootDirection * bulletSpeed;
            }
            else
            {
                Debug.LogError("¡La bala no tiene Rigidbody2D!");
            }
        }
        else
        {
            Debug.LogError("¡La bala no se pudo instanciar!");
        }
    }
    // Método para voltear el personaje
    void Flip()
    {
        // Cambiar la dirección en la que está mirando
        isFacingRight = !isFacingRight;

        // Rotar el player, característica de Transform
        transform.Rotate(0f, 180f, 0f);
    }
}
