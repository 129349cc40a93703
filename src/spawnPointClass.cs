/*
 * Marks a spawn position; EnemyClass reads floor and spawnNum as table indices, so they must stay
 * within its maxFloors and maxSpawnPerFloor.
 */
using UnityEngine;

public class spawnPointClass : MonoBehaviour {
    public int floor;
    public int spawnNum;

	void Start () {

	}

	void Update () {

	}

    /// <summary>
    /// Draws an editor-only blue wire sphere of radius 0.5 while the point is selected.
    /// </summary>
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(transform.position, 0.5f);
    }
}
