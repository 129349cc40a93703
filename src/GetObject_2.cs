/*
 * Calming pickup: entering it takes 10 off the shared fear counter and swaps Objeto2 back out for
 * Objeto.
 */
using UnityEngine;

public class GetObject_2 : MonoBehaviour {
    public GameObject Objeto;
    public GameObject Objeto2;
    public Fobia fobia;

	void Start () {

    }

    void Update () {

    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.transform.tag == "Player")
        {
            // For example, 18 becomes 8, and the next tick (9) shows stage two instead of stage
            // four. Nothing here stops a repeat entry from subtracting again.
            fobia.elapsedSeconds -= 10;
            Objeto.gameObject.active = true;
            Objeto2.gameObject.active = false;
        }
    }
}
