using UnityEngine;
using UnityEngine.SceneManagement;

public class Door : MonoBehaviour
{
    public bool isActivated = false; // Estado de la puerta
    public GameObject player; // El jugador
    private Collider2D doorCollider;

    void Start()
    {
        // Obtener el collider de la puerta y hacerlo trigger
        doorCollider = GetComponent<Collider2D>();
        doorCollider.isTrigger = true;
    }

    void Update()
    {
        // Verificar si el jugador está frente a la puerta y la puerta está activada
        if (isActivated && IsPlayerInFront() && Input.GetKeyDown(KeyCode.E))
        {
            ChangeLevel();
        }
    }

    void ChangeLevel()
    {
        // Loads the next scene by build index, so level order follows the build settings list.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    bool IsPlayerInFront()
    {
        // Verifica si el jugador está dentro del área de la puerta
        return doorCollider.bounds.Contains(player.transform.position);
    }

    public void ActivateDoor()
    {
        // Activa la puerta
        isActivated = true;
        Debug.Log("La puerta ha sido activada. El jugador puede pasar de nivel.");
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Al tocar la puerta, se imprime en la consola el estado
        if (collision.gameObject == player)
        {
            if (!isActivated)
            {
                Debug.Log("La puerta está bloqueada. Debes derrotar a todos los enemigos primero.");
            }
            else
            {
                Debug.Log("La puerta está activada. Pulsa 'E' para cambiar de nivel.");
            }
        }
    }
}
