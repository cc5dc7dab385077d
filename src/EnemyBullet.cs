/*
 * Enemy projectile that expires after its lifetime, and damages the player and destroys itself on
 * touching them.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    public int damage = 15;
    public float lifetime = 20f;

    void Start()
    {
        // Destruir la bala después de un tiempo
        Destroy(gameObject, lifetime);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            other.GetComponent<PlayerHealth>().TakeDamage(damage);
            // Triggers that are not the player leave it intact.
            Destroy(gameObject);
        }
    }
}
