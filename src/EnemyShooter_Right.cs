/*
 * Turret that fires a bullet to the right at a fixed interval, playing the shot sound and
 * assigning a constant velocity to each bullet.
 */
using UnityEngine;

public class EnemyShooter_Right : MonoBehaviour
{
    
    public GameObject bullet_2;
    public float bulletSpeed = 5f;
    public float fireRate = 1f;
    private float nextFireTime;
   [SerializeField] public Transform bulletSpawnPoint;
    public AudioSource gunShotSound;
    void Update()
    {
        // Scheduling from the current time makes fireRate the seconds between shots: with 0.5, two
        // shots per second, the first on the first frame.
        if (Time.time >= nextFireTime)
        {
            Shoot();
            nextFireTime = Time.time + fireRate;
        }
    }

    void Shoot()
    {
        // Reproducir el sonido de disparo
        gunShotSound.Play();
        if (bulletSpawnPoint != null)
        {
            Vector2 spawnPosition = bulletSpawnPoint.position;
            GameObject bullet = Instantiate(bullet_2, spawnPosition, Quaternion.identity);
            Vector2 direction = Vector2.right; // Dispara a la derecha
            bullet.GetComponent<Rigidbody2D>().velocity = direction * bulletSpeed;
        }
        else
        {
            Debug.LogError("BulletSpawnPoint no está asignado.");
        }
    }
}
