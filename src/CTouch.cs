/*
 * Main-menu buttons: each frame, on a left-button release, the cursor is hit-tested against four
 * GUI textures. Hotel loads the Game scene, Home quits, Credits and Howtoplay load their own menu
 * scenes.
 */
using UnityEngine;

public class CTouch : MonoBehaviour {
    public GUITexture Hotel;
    public GUITexture Home;
    public GUITexture Credits;
    public GUITexture Howtoplay;
    void Start () {

    }

    void Update()
    {
        //opciones del menu
        if (Input.GetMouseButtonUp(0) && Hotel.HitTest(Input.mousePosition))//jugar
        {
            Application.LoadLevel("Game");
        }
        if (Input.GetMouseButtonUp(0) && Home.HitTest(Input.mousePosition))//salir del juego
        {
            Application.Quit();
        }
        if (Input.GetMouseButtonUp(0) && Credits.HitTest(Input.mousePosition))//creditos
        {
            Application.LoadLevel("Menu_Credits");
        }
        if (Input.GetMouseButtonUp(0) && Howtoplay.HitTest(Input.mousePosition))//como jugar
        {
            Application.LoadLevel("Menu_Howto");
        }
    }
}
