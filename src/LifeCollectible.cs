/*
 * Health pickup that adds its amount to the player's health and updates the life bar, consumed
 * only when the player is below maximum.
 */
using UnityEngine;

public class LifeCollectible : MonoBehaviour
{
    public int lifeAmount = 20;
    public LifeBar barradevida;
    private PlayerHealth PlayerHealth;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {

            PlayerHealth playerHealth = collision.GetComponent<PlayerHealth>();
            
            // At full health the pickup stays for later.
            if (playerHealth.currentHealth < playerHealth.maxHealth)
            {
                playerHealth.currentHealth += lifeAmount;
                barradevida.CambiarVidaActual(playerHealth.currentHealth);
                Destroy(gameObject);
            }
        }
    }
}
