/*
 * Floor entry trigger: hides Floor at start, reveals it when the player enters, and sets the
 * player's floor number.
 */
using UnityEngine;

public class Trigger_Floor : MonoBehaviour {
    public GameObject Floor;
    public int numFloor;

	void Start () {
        Floor.gameObject.SetActive(false);
    }

    void Update () {

    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.transform.tag == "Player")
        {
            Floor.gameObject.SetActive(true);

            // 0 means reveal only and keep the current floor. Values outside 1–4 still cast
            // without error but match no named member.
            if (numFloor != 0)
            {
                Other.gameObject.GetComponent<PlayerControllerClass>().piso = (PlayerControllerClass.Piso)numFloor;
            }
        }
    }
}
