/*
 * Logo splash screen that moves on to logo_game either when the play texture is clicked or after a
 * fixed run of frames.
 */
using UnityEngine;

public class Clogo : MonoBehaviour {
    public GUITexture play;
    public int Contador;
    public float elapsedSeconds;

    void Start () {
        elapsedSeconds = 0;
        InvokeRepeating("UpdateFobia", 1, 1.0f);
    }

    void Update () {
        // Adds 1 per frame, not per second, so the scene changes on the 501st Update whatever the
        // frame rate.
        elapsedSeconds += 1;
        if (elapsedSeconds > 500)
        {
            Application.LoadLevel("logo_game");
        }
        if (Input.GetMouseButtonDown(0) && play.HitTest(Input.mousePosition))//jugar
        {
            Application.LoadLevel("logo_game");
        }
    }
}
