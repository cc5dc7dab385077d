/*
 * Tracks enemy hit points, reporting the defeat and destroying the enemy at zero.
 */
using UnityEngine;

public class EnemyHealt : MonoBehaviour
{

    public int health = 100;
    public EnemyManager enemyManagerHelat;
    public bool canTakeDamage;

    public void TakeDamage(int damage)
    {
        health -= damage;
        // At 100 health, the fifth 20-damage bullet kills it.
        if (health <= 0)
        {
            Die();
        }
    }

    void Die()
    {
        Debug.Log("Enemy has died!");
        enemyManagerHelat.EnemyDefeated();
        Destroy(gameObject);
    }
}
