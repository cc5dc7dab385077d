using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    public int maxHealth = 100;
    public int currentHealth;
    public int maxLives = 5;
    public int currentLives;
    public GameObject[] hearts;      // Array de corazones en la UI
    public LifeBar barradevida;


    private PlayerDeathHandler deathHandler;


    void Start()
    {
        currentLives = maxLives;
        currentHealth = maxHealth;
        barradevida.IniciarBarraVida(currentHealth);
        UpdateHeartDisplay();

        // PlayerDeathHandler must be on this same player object for Die to work.
        deathHandler = GetComponent<PlayerDeathHandler>();
    }

    public void TakeDamage(int damage)
    {
        // Example: 100 health taking 15 damage leaves 85; reaching zero or below costs a life.
        currentHealth -= damage;
        barradevida.CambiarVidaActual(currentHealth);
        if (currentHealth <= 0)
        {
            LoseLife();
        }
    }

    void LoseLife()
    {
        currentLives--;
        UpdateHeartDisplay();

        // A remaining life refills health to maxHealth; losing the last one calls Die instead.
        if (currentLives > 0)
        {
            currentHealth = maxHealth;
            barradevida.CambiarVidaActual(currentHealth);
        }
        else
        {
            Die();
        }
    }

    // Método para aumentar las vidas del personaje (puedes llamarlo al recoger una vida extra)
    public void GainLife()
    {
        if (currentLives < maxLives)
        {
            currentLives++;
            UpdateHeartDisplay();
        }
    }

    // Método para actualizar la visualización de las vidas en el HUD
    void UpdateHeartDisplay()
    {
        // Heart i shows while i is below currentLives, so 3 lives of 5 hearts shows the first
        // three.
        for (int i = 0; i < hearts.Length; i++)
        {
            if (i < currentLives)
            {
                hearts[i].SetActive(true); // Mostrar corazón si es parte de las vidas actuales
            }
            else
            {
                hearts[i].SetActive(false); // Ocultar corazón si ya no tiene esa vida
            }
        }
    }
 
    void Die()
    {
        deathHandler.OnPlayerDeath();
    }

   
}
