// Stand-in for the Unity engine: input, camera, GUI, rendering state, assets, levels, time and logging.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => 1f / 60;
        public static float time => (float)Host.now;
    }

    public enum KeyCode { A, M }

    /// <summary>The host sets the input for one frame; the mouse stays held until it is released.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseDown, mouseUp, mouseHeld, scroll;
        public static readonly HashSet<string> buttonsDown = new HashSet<string>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        /// <summary>Fire1 is the left mouse button, as in Unity's default input settings.</summary>
        public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" ? mouseDown : buttonsDown.Contains(buttonName);
        public static bool GetButton(string buttonName) => buttonName == "Fire1" ? mouseHeld : buttonsDown.Contains(buttonName);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);

        /// <summary>A perspective ray from the camera's position through the viewport point.</summary>
        public Ray ViewportPointToRay(Vector3 position)
        {
            float t = (float)Math.Tan(fieldOfView * Math.PI / 360);
            var direction = new Vector3((position.x * 2 - 1) * t * Screen.width / Screen.height, (position.y * 2 - 1) * t, 1);
            return new Ray(transform.position, transform.rotation * direction);
        }
    }

    public enum EventType { Repaint, scrollWheel }

    public class Event
    {
        public EventType type;
        public static Event current;
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class GUITexture : Behaviour
    {
        /// <summary>Its rect in screen pixels, from the bottom left.</summary>
        public Rect pixelInset;
        public bool HitTest(Vector3 screenPosition) => gameObject.activeInHierarchy && pixelInset.Contains(screenPosition);
    }

    public class GUIStyle { }

    public class GUISkin
    {
        public GUIStyle box = new GUIStyle(), button = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin;
    }

    /// <summary>Records what is drawn in Host.gui; a button takes its whole area.</summary>
    public static class GUILayout
    {
        static Rect area;

        public static void BeginArea(Rect screenRect, string text, GUIStyle style)
        {
            area = screenRect;
            Host.gui.Add("area \"" + text + "\" " + screenRect);
        }

        /// <summary>True when the mouse is released inside the area; GUI rects count from the top left.</summary>
        public static bool Button(string text, GUIStyle style)
        {
            Host.gui.Add("button \"" + text + "\"");
            return Input.mouseUp && area.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
        }

        public static void EndArea() { }
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override Component Copy()
        {
            var copy = (Renderer)base.Copy();
            copy.material = new Material { color = material.color };
            return copy;
        }
    }

    public class TrailRenderer : Renderer { }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    /// <summary>Unity's Resources folder: the host registers each asset under its path.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Register(string path, GameObject asset)
        {
            assets[path] = asset;
            Host.Unlist(asset);
        }

        public static Object Load(string path) => assets.TryGetValue(path, out var asset) ? asset : null;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Host.levelToLoad = name;
        public static void Quit() => Host.quit = true;
    }

    /// <summary>Drawing and pausing happen in Unity's editor only: here they do nothing.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void Break() { }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class HideInInspector : Attribute { }
}
