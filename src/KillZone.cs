/*
 * Triggers the death sequence when the player enters, via a PlayerDeathHandler on this same
 * object.
 */
using UnityEngine;

public class KillZone : MonoBehaviour
{
    private PlayerDeathHandler deathHandler;

    void Start()
    {
        deathHandler = GetComponent<PlayerDeathHandler>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            deathHandler.OnPlayerDeath();
        }
    }
}
