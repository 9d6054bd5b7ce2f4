// Stand-in for the Unity engine's built-in components and assets (Animation, AudioSource,
// Renderer, Material, Light, ParticleEmitter, Rigidbody, CharacterController, Collider, GUIText,
// Texture2D, Collision): no rendering, sound, physics or asset loading, only the state that the
// game's scripts set and read, advanced by Engine.cs. Unity can't be had here; see README.md.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Animation holds clips by name and one current state whose time Engine.Frame moves by scaled
    /// time, stopping it at its length unless the mode is ClampForever; AudioSource counts plays
    /// and stops after length seconds of real time unless looping. A cloned Animation drops its
    /// playing clip and a cloned Renderer its own material.
    /// </summary>
    public enum WrapMode { Default = 0, Once = 1, ClampForever = 8 }

    public enum QueueMode { PlayNow = 2 }

    public class AnimationState
    {
        internal string name;
        internal float length, time;
        internal bool playing;
        public WrapMode wrapMode = WrapMode.Default;
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        AnimationState current;
        public WrapMode wrapMode = WrapMode.Default;

        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;

        // The host's part: a clip of the given length in seconds.
        public void AddClip(string name, float length) => states[name] = new AnimationState { name = name, length = length };

        public bool isPlaying => current != null && current.playing;
        public bool IsPlaying(string name) => isPlaying && current.name == name;

        // A clip that is already playing goes on from where it is.
        public bool Play(string name)
        {
            if (IsPlaying(name)) return true;
            return Start(name);
        }

        /// <summary>
        /// Switches at once with no blend over fadeLength, unlike Unity, which fades between the
        /// clips.
        /// </summary>
        public void CrossFade(string name, float fadeLength) => Play(name);

        public void CrossFadeQueued(string name, float fadeLength, QueueMode queue) => Start(name);

        bool Start(string name)
        {
            AnimationState s = this[name];
            if (s == null) return false;
            current = s;
            s.time = 0;
            s.playing = true;
            return true;
        }

        internal void Advance(float deltaTime)
        {
            if (!isPlaying) return;
            current.time += deltaTime * current.speed;
            WrapMode mode = current.wrapMode == WrapMode.Default ? wrapMode : current.wrapMode;
            if (current.time >= current.length && mode != WrapMode.ClampForever) current.playing = false;
        }

        internal override void Cloned()
        {
            base.Cloned();
            var copies = new Dictionary<string, AnimationState>();
            foreach (AnimationState s in states.Values)
                copies[s.name] = new AnimationState { name = s.name, length = s.length, wrapMode = s.wrapMode, speed = s.speed };
            states = copies;
            current = null;
        }
    }

    public class AudioSource : Behaviour
    {
        float played;
        public bool mute, loop;
        public float volume = 1;
        // The host's part: the clip's length in seconds, and how many times Play was called.
        public float length = 1;
        public int playCount;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            played = 0;
            playCount++;
        }

        public void Stop() => isPlaying = false;

        // Sound plays in real time, whatever the time scale.
        internal void Advance(float seconds)
        {
            played += seconds;
            if (isPlaying && !loop && played >= length) isPlaying = false;
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            offsets = new Dictionary<string, Vector2>(source.offsets);
            scales = new Dictionary<string, Vector2>(source.scales);
            colors = new Dictionary<string, Color>(source.colors);
        }

        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale
        {
            get => scales.TryGetValue("_MainTex", out Vector2 v) ? v : new Vector2(1, 1);
            set => SetTextureScale("_MainTex", value);
        }
        public Vector2 GetTextureOffset(string propertyName) => offsets.TryGetValue(propertyName, out Vector2 v) ? v : new Vector2();
        public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
        public void SetTextureScale(string propertyName, Vector2 scale) => scales[propertyName] = scale;
        public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out Color c) ? c : new Color();
        public void SetColor(string propertyName, Color color) => colors[propertyName] = color;
    }

    public class Renderer : Component
    {
        Material own;
        public Material sharedMaterial { get; set; } = new Material();

        // The renderer's own copy, made on first use.
        public Material material
        {
            get => own ??= sharedMaterial = new Material(sharedMaterial);
            set => own = sharedMaterial = value;
        }

        internal override void Cloned() => own = null;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class ParticleEmitter : Component
    {
        public Vector3 worldVelocity;
        public bool emit = true;
    }

    public class Rigidbody : Component
    {
        bool sleeping;
        public bool isKinematic;
        public void WakeUp() => sleeping = false;
        public void Sleep() => sleeping = true;
        public bool IsSleeping() => sleeping;
    }

    public class Collider : Component { }

    public class CharacterController : Collider { }

    public class GUIText : Behaviour
    {
        public string text;
        public Vector2 pixelOffset;
    }

    public struct ContactPoint { }

    public class Collision
    {
        /// <summary>
        /// Always empty here, unlike Unity, where a collision carries its contact points.
        /// </summary>
        public ContactPoint[] contacts = new ContactPoint[0];
    }
}
