using UnityEngine;

public class EnemyManager : MonoBehaviour
{
    public int totalEnemies = 5; // Ajusta este valor según el número de enemigos en el nivel
    private int enemiesRemaining;
    public Door door; // Referencia al objeto de la puerta

    void Start()
    {
        // totalEnemies must match the enemies reporting here, or the door opens too early or
        // never.
        enemiesRemaining = totalEnemies;
    }

    public void EnemyDefeated()
    {
        enemiesRemaining--;
        Debug.Log("Enemigos restantes: " + enemiesRemaining);

        if (enemiesRemaining <= 0)
        {
            ActivateDoor();
        }
    }

    void ActivateDoor()
    {
        if (door != null)
        {
            door.ActivateDoor();
            Debug.Log("Todos los enemigos han sido derrotados. La puerta está activada.");
        }
    }
}
