// Does Unity's part for the example: builds, in code, each scene that the scripts load, wired as the scene would wire it.
using System;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Holds the name given to the last Load, set after the old scene is cleared; an unknown name
    /// is stored too, just before Load throws.
    /// </summary>
    public static string level;

    /// <summary>
    /// The GameObject constructor adds the object to Host.objects, so it is in the scene at once.
    /// The parent is set before the position, so x, y and z are world coordinates, which the
    /// Transform turns into a local position under the parent.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", GameObject parent = null)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.parent = parent?.transform;
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    /// <summary>
    /// Host.Touch needs a collider on each object it is given and throws ArgumentException without
    /// one, so the objects that commands touch are made with this.
    /// </summary>
    static GameObject Box(string name, float x, float y, float z, string tag = "Untagged")
    {
        var box = Make(name, x, y, z, tag);
        box.AddComponent<BoxCollider>();
        return box;
    }

    /// <summary>A 200 by 80 texture with its bottom left corner at screen point (x, y).</summary>
    static GUITexture Texture(string name, float x, float y, bool active = true)
    {
        // HitTest checks a screen point against pixelInset. Texture("play", 860, 500) answers for
        // x from 860 up to 1060 and y from 500 up to 580, and an inactive texture never answers.
        var texture = Make(name).AddComponent<GUITexture>();
        texture.pixelInset = new Rect(x, y, 200, 80);
        texture.gameObject.SetActive(active);
        return texture;
    }

    static GUIText Text(string name) => Make(name).AddComponent<GUIText>();

    public static void Load(string name)
    {
        // Clears the old scene's objects, contacts, drawn GUI and pending level first, so only
        // what the switch builds is in the scene.
        Host.NewScene();
        level = name;
        switch (name)
        {
            case "Splash":
                // AddComponent calls Awake at once, before the fields on these lines are set.
                // Start, which the Host runs on the first frame or touch, is the first message to
                // see them wired.
                Make("Logo").AddComponent<Clogo>().play = Texture("play", 860, 500);
                break;
            case "logo_game":
                Make("Player", tag: "Player").AddComponent<CharacterController>();
                var intro = Box("Trigger_Menu", 0, 0, 5).AddComponent<CTrigger_Menu>();
                // The script's trigger field points at its own box, the object that the enter
                // command touches.
                intro.trigger = intro.gameObject;
                break;
            case "Menu_Principal":
                var menu = Make("Menu").AddComponent<CTouch>();
                menu.Hotel = Texture("Hotel", 860, 700);
                menu.Credits = Texture("Credits", 860, 500);
                menu.Howtoplay = Texture("Howtoplay", 860, 300);
                menu.Home = Texture("Home", 860, 100);
                var sound = Make("Sound").AddComponent<Cmute>();
                sound.mute = Texture("mute", 1700, 950);
                sound.active = Texture("active", 1700, 850, false);
                break;
            // All these scenes share one layout: a player, a Back box with Cmain, and a boton
            // texture near the bottom of the screen.
            case "Menu_Credits": case "Menu_Howto": case "Menu Muerte": case "Menu_Death":
            case "Menu_Death_2": case "Menu_Death_3": case "Menu_Death_4": case "Menu_Death_5":
                Make("Player", tag: "Player").AddComponent<CharacterController>();
                var back = Box("Back", 0, 0, 5).AddComponent<Cmain>();
                back.trigger = back.gameObject;
                back.boton = Texture("boton", 860, 100);
                break;
            case "Game":
                Game();
                break;
            default:
                // The scene has already been emptied when this throws; Program.Play catches the
                // ArgumentException and prints it.
                throw new ArgumentException("no scene " + name);
        }
    }

    static void Game()
    {
        var eye = Make("Camera", 0, 20, 0, "MainCamera");
        // Euler(90, 0, 0) turns the forward axis (0, 0, 1) to (0, -1, 0), so the camera at height
        // 20 looks straight down on the floor. Camera.main finds it by the MainCamera tag.
        eye.transform.rotation = Quaternion.Euler(90, 0, 0);
        eye.AddComponent<Camera>();
        var floor = Box("Floor", 0, -0.5f, 0, "suelo");
        floor.layer = LayerMask.NameToLayer("suelo");
        // The floor box is 40 by 1 by 24 and centred at y -0.5, so its top lies at y 0.
        floor.GetComponent<BoxCollider>().size = new Vector3(40, 1, 24);

        var player = Make("Player", tag: "Player");
        player.layer = LayerMask.NameToLayer("Player");
        player.AddComponent<CharacterController>();
        player.AddComponent<PlayerControllerClass>();
        var shooter = player.AddComponent<playerControllerClass>();
        shooter.TextoMunicion = Text("HUD_Municion");
        shooter.TextoModoDisparo = Text("HUD_Modo");
        shooter.gameGuiSkin = new GUISkin();
        // The Animator on the player makes Host.Frame call OnAnimatorMove on each script of this
        // object.
        player.AddComponent<Canime>().myanimator = player.AddComponent<Animator>();

        var safeRoom = Box("SafeRoom", -15, 1, 8);
        var fobia = safeRoom.AddComponent<Fobia>();
        var coins = safeRoom.AddComponent<CCoin>();
        // Fobia and CCoin sit on the same box, so one enter command with SafeRoom sends
        // OnTriggerEnter to both.
        fobia.obj = coins;
        fobia.Fobia_1 = Make("Fobia_1");
        fobia.Fobia_2 = Make("Fobia_2");
        fobia.Fobia_3 = Make("Fobia_3");
        fobia.Fobia_4 = Make("Fobia_4");
        fobia.Fobia_5 = Make("Fobia_5");
        fobia.Fobia_blue = Make("Fobia_blue");
        fobia.Stop = Make("Stop");
        // Stop starts inactive; the coin pickup below is given the same object.
        fobia.Stop.SetActive(false);

        var coin = Box("Coin", 10, 1, -8).AddComponent<GetObject>();
        coin.texto = Text("Coin_text");
        // Both coin objects start at the pickup's place. Relief below gets the same two objects,
        // so both pickups act on one pair.
        coin.Objeto = Make("Coin_full", 10, 1, -8);
        coin.Objeto2 = Make("Coin_empty", 10, 1, -8);
        coin.Stop = fobia.Stop;
        coin.NumMoneda = 150;
        coin.fobia = fobia;
        coin.ccoin = coins;
        var relief = Box("Relief", -10, 1, -8).AddComponent<GetObject_2>();
        relief.Objeto = coin.Objeto;
        relief.Objeto2 = coin.Objeto2;
        relief.fobia = fobia;

        var upstairs = Box("Trigger_Floor_2", 15, 1, 8).AddComponent<Trigger_Floor>();
        upstairs.Floor = Make("Floor_2", 0, 5, 0);
        upstairs.numFloor = 2;
        Box("Trigger_out_2_floor", 15, 1, 4).AddComponent<Trigger_Out_Floor>().Floor_out = upstairs.Floor;

        var ghost = Make("Ghost", 0, 1, -5);
        ghost.AddComponent<Renderer>();
        ghost.AddComponent<CapsuleCollider>();
        var enemy = ghost.AddComponent<EnemyClass>();
        enemy.daño = Texture("Damage", 0, 0, false);
        enemy.spawnGroup = Make("Spawns");
        // Each tuple is floor, number, x and z. The points are children of Spawns, which stays at
        // the origin, so their local and world positions match.
        foreach (var (floorNumber, number, x, z) in new[] { (1, 1, -6, -6), (1, 2, 6, -9), (2, 1, -6, 6), (2, 2, 6, 9) })
        {
            var point = Make("Spawn_" + floorNumber + "_" + number, x, 1, z, parent: enemy.spawnGroup).AddComponent<spawnPointClass>();
            point.floor = floorNumber;
            point.spawnNum = number;
        }
        enemy.Hero = player;
        enemy.texto = Text("Ghost_text");
        enemy.fobia = fobia;
        enemy.probabilidadAparicion = 50;
        enemy.probabilidadDesaparicion = 30;
        enemy.maxFloors = 2;
        enemy.maxSpawnPerFloor = 2;

        var alien = Box("Alien", -14, 1, 2, "enemigo");
        alien.GetComponent<BoxCollider>().size = new Vector3(2, 2, 2);
        alien.AddComponent<healthClass>().health = 5;
        var attacker = alien.AddComponent<CAlien>();
        attacker.moveSpeed = 1;
        attacker.rotationSpeed = 5;
        // AlienBody is a child made at the alien's own position, so its local position is zero and
        // it moves with the Alien box.
        attacker.Alien = Make("AlienBody", -14, 1, 2, parent: alien);
        attacker.AlienObject = Make("AlienWreck");
        // AlienWreck and any children leave Host.objects, so no frame, Show or Touch sees them,
        // though the script still holds the object.
        Host.Unlist(attacker.AlienObject);

        var target = Box("Target", 8, 1, 5, "enemigo");
        target.GetComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        target.AddComponent<healthClass>().health = 20;

        // The bullet is built like a scene object and then registered. Register unlists it, so the
        // bullet itself takes no part in frames. A copy made by Instantiate from
        // Resources.Load("Prefabs/Bala") is listed again, named Bala(Clone).
        var bullet = Box("Bala", 0, 0, 0, "Bala");
        bullet.GetComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<TrailRenderer>().enabled = false;
        bullet.AddComponent<proyectilClass>();
        Resources.Register("Prefabs/Bala", bullet);
        var missile = Make("Misil");
        // Unlist is recursive, so registering the missile also takes its Misil_trail child out of
        // the scene.
        Make("Misil_trail", parent: missile).AddComponent<TrailRenderer>().enabled = false;
        Resources.Register("Prefabs/Misil", missile);
    }
}
