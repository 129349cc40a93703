/*
 * Returns to Menu_Principal either when the boton texture is clicked (on release) or when the
 * Player enters this trigger.
 */
using UnityEngine;

public class Cmain : MonoBehaviour {
    public GameObject trigger;
    public GUITexture boton;
    void Start () {
        
    }

    void Update () {
        if (Input.GetMouseButtonUp(0) && boton.HitTest(Input.mousePosition))//ir al menu
        {
            Application.LoadLevel("Menu_Principal");
        }
    }
    void OnTriggerEnter(Collider Other)
    {
        if (Other.transform.tag == "Player")
        {
            Application.LoadLevel("Menu_Principal");
        }
    }
}
