using UnityEngine;

/// <summary>
/// An enemy's health, which playerControllerClass's auto mode reads; the scene sets it.
/// </summary>
public class healthClass : MonoBehaviour {
    public int health;
}
