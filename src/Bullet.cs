/*
 * Player projectile that destroys itself on any contact, applying damage first when the trigger
 * belongs to an enemy or boss.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{

	public int damage = 20;

	public void OnHitDestroy()
	{
		GetComponent<Collider2D>().isTrigger = true;
		Destroy(gameObject, 0);
	}
	private void OnCollisionEnter2D(Collision2D collision)
	{
		Destroy(gameObject);
	}
	private void OnTriggerEnter2D(Collider2D other)
	{
	
		if (other.CompareTag("Enemy") || other.CompareTag("Enemy_Rht") || other.CompareTag("Boss"))
		{
			// Damage passes to the target's EnemyHealt, which may destroy it at zero health.
			other.GetComponent<EnemyHealt>().TakeDamage(damage);
			Destroy(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
    }

    
}
