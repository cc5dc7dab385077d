/*
 * A mouse click reports this enemy's defeat to its manager, when one is assigned.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public EnemyManager enemyManager;

    public void Die()
    {
        if (enemyManager != null)
        {
            enemyManager.EnemyDefeated();
        }

    }
    void OnMouseDown()
    {
        Die();
    }

}
