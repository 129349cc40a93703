/*
 * Mute toggle: two GUI textures swap visibility on each click, showing the one that matches the
 * current choice. Only the textures change; nothing here touches audio.
 */
using UnityEngine;

public class Cmute : MonoBehaviour {
    public GUITexture mute;
    public GUITexture active;
    public GameObject Objeto;
    public int contador;
    void start () {
    }

    void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            if (mute.HitTest(Input.mousePosition))//mute
            {
                mute.gameObject.active = false;
                active.gameObject.active = true;
            }
            else if (active.HitTest(Input.mousePosition))//umute
            {
                mute.gameObject.active = true;
                active.gameObject.active = false;
            }
        }
    }
}
