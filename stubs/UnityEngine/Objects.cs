// Stand-in for the Unity engine's scene objects (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour): what the game's scripts, the example and the tests use. Unity itself
// can't be had here; see README.md. Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        public HideFlags hideFlags { get; set; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = source.Copy(copies, null);
            foreach (Object o in copies.Values)
                if (o is Component c) c.Remap(copies);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.name = source.name + "(Clone)";
            foreach (Object o in copies.Values)
                if (o is Component c) Engine.Wake(c);
            return copies[original];
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj) Engine.doomed.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj is GameObject go) go.Remove();
            else if (obj is Component c) c.Remove();
        }

        public static void DontDestroyOnLoad(Object target) =>
            (target as GameObject ?? ((Component)target).gameObject).keep = true;
    }

    public enum HideFlags { HideAndDontSave = 61 }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        public string tag = "Untagged";
        public bool active = true;
        public Transform transform { get; }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            foreach (Type t in types) AddComponent(t);
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.pending.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => components.Find(c => type.IsInstanceOfType(c) && !c.destroyed);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public GUIText guiText => GetComponent<GUIText>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

        /// <summary>
        /// A tag that was never defined gives an empty array in this stub, unlike Unity, which
        /// throws for an undefined tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();

        // Calls the method on every behaviour of an active object; an IEnumerator runs as a coroutine.
        public void SendMessage(string methodName, object value = null)
        {
            // A method name that no behaviour has is skipped silently in this stub, while Unity's
            // SendMessage logs an error by default when nothing receives it.
            if (!this || !activeInHierarchy) return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed) b.Call(methodName, value);
        }

        internal GameObject Copy(Dictionary<Object, Object> copies, Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, active = active };
            copies[this] = copy;
            copies[transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component d = c.Clone();
                d.gameObject = copy;
                copy.components.Add(d);
                copies[c] = d;
            }
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Copy(copies, copy.transform);
            return copy;
        }

        internal void Remove()
        {
            if (destroyed) return;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
            foreach (Component c in components.ToArray()) c.Remove();
            transform.parent = null;
            destroyed = true;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public Animation animation => gameObject.animation;
        public AudioSource audio => gameObject.audio;
        public Renderer renderer => gameObject.renderer;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public GUIText guiText => gameObject.guiText;
        public ParticleEmitter particleEmitter => gameObject.particleEmitter;

        internal Component Clone()
        {
            var c = (Component)MemberwiseClone();
            c.Cloned();
            return c;
        }

        // A copy gets its own state where a field holds a collection.
        internal virtual void Cloned() { }

        // Fields that point into the copied hierarchy point at the copies.
        internal void Remap(Dictionary<Object, Object> copies)
        {
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(this) is Object o && copies.TryGetValue(o, out Object copy))
                        f.SetValue(this, copy);
        }

        internal virtual void Remove()
        {
            destroyed = true;
            gameObject.components.Remove(this);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                // Unity's parent setter also keeps the world scale; this stub leaves localScale as
                // it was.
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            // The parent's scale is left out in this stub, unlike Unity, where a parent's scale
            // also stretches the child's local position.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulerAngles) => localRotation *= Quaternion.Euler(eulerAngles);
        public void Rotate(Vector3 axis, float angle) => localRotation *= Quaternion.AngleAxis(angle, axis);
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awake, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                bool was = isEnabled;
                isEnabled = value;
                // Only OnDisable is sent in this stub; Unity also calls OnEnable when a behaviour
                // is switched back on.
                if (was && !value && awake && this is MonoBehaviour b) b.Call("OnDisable", null);
            }
        }

        internal override void Cloned() { awake = started = false; }

        internal override void Remove()
        {
            enabled = false;
            base.Remove();
        }
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void print(object message) => Debug.Log(message);

        // Runs the coroutine up to its first yield now, the rest in later frames.
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine(this, routine));
        public void StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

        internal void Call(string name, object value)
        {
            if (!methods.TryGetValue((GetType(), name), out MethodInfo m))
            {
                m = null;
                foreach (MethodInfo candidate in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (candidate.Name == name && candidate.GetParameters().Length <= 1 && (m == null || candidate.GetParameters().Length == 1))
                        m = candidate;
                methods[(GetType(), name)] = m;
            }
            if (m == null) return;
            object result = m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new[] { value } : null, null);
            if (result is IEnumerator routine) StartCoroutine(routine);
        }
    }
}
