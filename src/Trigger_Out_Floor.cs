/*
 * Floor exit trigger: hides Floor_out when the player enters, and the one named
 * Trigger_out_2_floor also resets the player to floor one.
 */
using UnityEngine;

public class Trigger_Out_Floor : MonoBehaviour {
    public GameObject Floor_out;

    void Start () {

    }

    void Update () {

    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.transform.tag == "Player")
        {
            // Matched by the GameObject's name, so renaming that object in the scene drops the
            // floor reset.
            if (name == "Trigger_out_2_floor")
            {
                Other.gameObject.GetComponent<PlayerControllerClass>().piso = PlayerControllerClass.Piso.uno;
            }

            Floor_out.gameObject.active = false;
        }
    }
}
