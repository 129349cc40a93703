/*
 * Declares a MonoBehaviour component class that has no fields or methods.
 */
using UnityEngine;

public class proyectilClass : MonoBehaviour {
}
