/*
 * Holds the floor the player is on, which EnemyClass uses to pick spawn rows.
 */
using UnityEngine;

public class PlayerControllerClass : MonoBehaviour {
    public Piso piso;

    void Start()
    {
        piso = Piso.uno;
    }

    void Update()
    {

    }

    public enum Piso
    {
        /// <summary>
        /// Numbering from 1 lets a floor number cast straight to Piso and index the spawn table.
        /// </summary>
        uno = 1,
        dos,
        tres,
        cuatro
    }
}
