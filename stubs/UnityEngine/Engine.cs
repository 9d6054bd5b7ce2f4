// The host's side of the engine stand-in: it runs what Unity's player loop would run, one frame
// per Frame call, on the objects of the scene that the host has built. Not part of Unity's API;
// see README.md.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class Routine
        {
            internal readonly MonoBehaviour owner;
            internal readonly IEnumerator steps;
            internal double resumeAt;
            internal int frame;
            internal Routine(MonoBehaviour owner, IEnumerator steps) { this.owner = owner; this.steps = steps; }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> pending = new List<Component>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static List<Routine> routines = new List<Routine>();
        internal static string levelToLoad;

        // Scene builders by name, for Application.LoadLevel.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        // What the touch screen and keyboard give in the next frame.
        public static Touch[] touches = new Touch[0];
        public static readonly List<KeyCode> keys = new List<KeyCode>();

        // Wakes what the host built, then runs one frame of the given real length.
        public static void Frame(float seconds)
        {
            Time.Advance(seconds);
            WakePending();
            foreach (Behaviour b in Live())
                if (!b.started && b is MonoBehaviour m)
                {
                    b.started = true;
                    m.Call("Start", null);
                }
            Send("Update");
            List<Routine> waiting = routines;
            routines = new List<Routine>();
            foreach (Routine r in waiting)
                if (r.owner && r.owner.gameObject.activeInHierarchy && r.frame < Time.frameCount && Time.now >= r.resumeAt) Resume(r);
                else if (r.owner) routines.Add(r);
            foreach (GameObject o in objects.ToArray())
                foreach (Component c in o.components.ToArray())
                    if (c is Animation a) a.Advance(Time.deltaTime);
                    else if (c is AudioSource s) s.Advance(seconds);
            Send("LateUpdate");
            Send("OnPreRender");
            Send("OnPostRender");
            Send("OnGUI");
            touches = new Touch[0];
            keys.Clear();
            foreach (Object o in doomed.ToArray()) Object.DestroyImmediate(o);
            doomed.Clear();
            if (levelToLoad != null) Load(levelToLoad);
        }

        // Clears the scene but for what DontDestroyOnLoad keeps, and builds the named one.
        public static void Load(string name)
        {
            levelToLoad = null;
            Application.loadedLevelName = name;
            foreach (GameObject o in objects.ToArray())
                if (o.transform.parent == null && !o.keep) o.Remove();
            Time.timeSinceLevelLoad = 0;
            if (scenes.TryGetValue(name, out Action build)) build();
        }

        // Empties the scene, the saved keys, the clock and the input: a fresh start.
        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray()) o.Remove();
            pending.Clear();
            doomed.Clear();
            behaviours.Clear();
            routines.Clear();
            scenes.Clear();
            levelToLoad = null;
            touches = new Touch[0];
            keys.Clear();
            PlayerPrefs.DeleteAll();
            Time.Restart();
            Application.Restart();
            Physics.gravity = new Vector3(0, -9.81f, 0);
            RenderSettings.fog = false;
            GUI.color = Color.white;
        }

        // Awake, then Main, as Unity does for a script's top level.
        internal static void Wake(Component c)
        {
            if (c is not Behaviour b || b.awake || !c || !c.gameObject.activeInHierarchy) return;
            b.awake = true;
            behaviours.Add(b);
            if (b is MonoBehaviour m)
            {
                m.Call("Awake", null);
                m.Call("Main", null);
            }
        }

        static void WakePending()
        {
            List<Component> waking = pending.FindAll(c => c && c.gameObject.activeInHierarchy);
            pending.RemoveAll(waking.Contains);
            foreach (Component c in waking) Wake(c);
        }

        static List<Behaviour> Live()
        {
            behaviours.RemoveAll(b => !b);
            return behaviours.FindAll(b => b.enabled && b.gameObject.activeInHierarchy);
        }

        static void Send(string message)
        {
            foreach (Behaviour b in Live())
                if (b is MonoBehaviour m && b.started && b && b.enabled) m.Call(message, null);
        }

        internal static void Resume(Routine r)
        {
            if (!r.steps.MoveNext()) return;
            r.resumeAt = r.steps.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
            r.frame = Time.frameCount;
            routines.Add(r);
        }
    }
}
