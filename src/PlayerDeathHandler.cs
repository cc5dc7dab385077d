using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerDeathHandler : MonoBehaviour
{
    public GameObject deathMessage;
    /// <summary>
    /// Must name a scene added to the build settings.
    /// </summary>
    public string sceneToLoad = "NombreDeLaEscena"; // Nombre de la escena principal o a la que quieres regresar
    private bool isDead = false;

    void Start()
    {
        // Asegurarse de que el mensaje esté desactivado al comenzar
        deathMessage.SetActive(false);
    }

    // Método para mostrar el mensaje de muerte y reiniciar el juego
    public void OnPlayerDeath()
    {
        // The flag stops repeated death calls from starting another three-second coroutine and
        // loading twice.
        if (!isDead)
        {
            isDead = true;
            deathMessage.SetActive(true); // Activar el mensaje de muerte
            StartCoroutine(HandleDeath());
        }
    }

    IEnumerator HandleDeath()
    {
        // Esperar 3 segundos antes de cargar la escena
        yield return new WaitForSeconds(3);

        // Cargar la escena indicada
        SceneManager.LoadScene(sceneToLoad);
    }
}
