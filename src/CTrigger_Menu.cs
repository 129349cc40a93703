/*
 * Loads the Game scene when an object tagged Player enters this object's trigger collider.
 */
using UnityEngine;

public class CTrigger_Menu : MonoBehaviour {
    public GameObject trigger;

    void Start () {

    }

    void Update () {

    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.transform.tag == "Player")
        {
            Application.LoadLevel("Game");
        }
    }
}
