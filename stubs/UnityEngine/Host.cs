// Stand-in for the Unity engine: the frame loop and trigger contacts, which the host program drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Every object of the scene, children included.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>What OnGUI drew in the last frame.</summary>
        public static readonly List<string> gui = new List<string>();
        /// <summary>Set by Application.LoadLevel and Application.Quit, for the host to act on.</summary>
        public static string levelToLoad;
        public static bool quit;
        public static int frame;
        /// <summary>Seconds of play, at 60 frames a second; in double, so that invokes fall due on their frame.</summary>
        internal static double now => frame / 60.0;
        static readonly List<(Collider a, Collider b, bool live)> contacts = new List<(Collider, Collider, bool)>();

        public static void NewScene()
        {
            objects.Clear();
            contacts.Clear();
            gui.Clear();
            levelToLoad = null;
        }

        /// <summary>Takes an object and its children out of the scene, as an asset.</summary>
        public static void Unlist(GameObject gameObject)
        {
            objects.Remove(gameObject);
            foreach (var child in gameObject.transform.children) Unlist(child.gameObject);
        }

        /// <summary>The host says that two objects' colliders start or stop touching; overlaps are not detected here.</summary>
        public static void Touch(GameObject a, GameObject b, bool touching)
        {
            Collider ca = Of(a), cb = Of(b);
            Begin(Scripts());
            contacts.RemoveAll(c => c.a == ca && c.b == cb || c.a == cb && c.b == ca);
            if (touching) contacts.Add((ca, cb, Contact(ca, cb, false)));
        }

        static Collider Of(GameObject gameObject) => gameObject.GetComponent<Collider>() ?? throw new ArgumentException(gameObject.name + " has no collider");

        /// <summary>OnTriggerEnter when the contact goes live, OnTriggerStay while it stays live.</summary>
        static bool Contact(Collider a, Collider b, bool wasLive)
        {
            bool live = a.live && b.live;
            if (live)
            {
                string message = wasLive ? "OnTriggerStay" : "OnTriggerEnter";
                foreach (var script in a.gameObject.components.OfType<MonoBehaviour>().ToArray()) Call(script, message, b);
                foreach (var script in b.gameObject.components.OfType<MonoBehaviour>().ToArray()) Call(script, message, a);
            }
            return live;
        }

        public static void Frame()
        {
            frame++;
            var scripts = Scripts();
            Begin(scripts);
            for (int i = 0; i < contacts.Count; i++)
                contacts[i] = (contacts[i].a, contacts[i].b, Contact(contacts[i].a, contacts[i].b, contacts[i].live));
            Run(scripts, s => Call(s, "Update"));
            Run(scripts, s =>
            {
                foreach (var i in s.invokes.ToArray())
                {
                    if (i.due > now + 1e-6) continue;
                    s.invokes.Remove(i);
                    if (i.rate > 0) s.invokes.Add((i.method, i.due + i.rate, i.rate));
                    Call(s, i.method);
                }
            });
            Run(scripts, s =>
            {
                foreach (var r in s.coroutines.ToArray())
                    if (r.frame < frame && s.coroutines.Contains(r) && !r.routine.MoveNext()) s.coroutines.Remove(r);
            });
            Run(scripts.Where(s => s.GetComponent<Animator>() != null), s => Call(s, "OnAnimatorMove"));
            foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.rigidbody).Where(r => r != null).ToArray())
                body.transform.position += body.velocity * Time.deltaTime;

            gui.Clear();
            Event.current = new Event { type = Input.scroll ? EventType.scrollWheel : EventType.Repaint };
            Run(scripts, s => Call(s, "OnGUI"));

            Input.mouseDown = Input.mouseUp = Input.scroll = false;
            Input.buttonsDown.Clear();
            Input.keysDown.Clear();
        }

        static MonoBehaviour[] Scripts() => objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

        /// <summary>Start, before a script's first Update or trigger message.</summary>
        static void Begin(MonoBehaviour[] scripts) => Run(scripts, s => { if (!s.started) { s.started = true; Call(s, "Start"); } });

        static void Run(IEnumerable<MonoBehaviour> scripts, Action<MonoBehaviour> step)
        {
            foreach (var script in scripts)
                if (script.enabled && script.gameObject.activeInHierarchy) step(script);
        }

        /// <summary>Calls a script's message by name, private ones too; as in Unity, an exception is printed and the game goes on.</summary>
        internal static void Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, Flags);
            try { m?.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }
    }
}
