// Stand-in for the Unity engine's UnityEngine namespace: a plain replacement with only the members
// that the game's scripts call, written from those calls. It draws and plays nothing: what a player
// would see and hear is written to standard output (Engine.Say).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            // Takes effect at once, unlike Unity, which destroys the object after the current
            // frame's updates.
            obj.destroyed = true;
            if (obj is GameObject go && Engine.objects.Remove(go))
                Engine.Say(go.name + " destroyed");
        }

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object obj) => obj != null;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly Collider collider;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            // Every object here gets a Collider, unlike Unity, where a new GameObject has only a
            // Transform.
            collider = AddComponent<Collider>();
            Engine.objects.Add(this);
        }

        public AudioSource audio => GetComponent<AudioSource>();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (active != value)
                Engine.Say(name + (value ? " shown" : " hidden"));
            active = value;
        }

        // Like Unity's, these see active objects only.
        public static GameObject Find(string name) => Engine.objects.Find(go => go.active && go.name == name);
        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.FindAll(go => go.active && go.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public AudioSource audio => gameObject.audio;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set
            {
                if (on != value)
                    Engine.Say(name + " " + GetType().Name + (value ? " on" : " off"));
                on = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void StartCoroutine(string methodName) => Engine.Resume((System.Collections.IEnumerator)Engine.Send(this, methodName));
        public void StartCoroutine(string methodName, object value) => Engine.Resume((System.Collections.IEnumerator)Engine.Send(this, methodName, value));
    }

    public class Transform : Component
    {
        Vector3 place, angles;
        public Vector3 position { get => place; set { place = value; Engine.Say(name + " moved to " + value); } }
        public Vector3 eulerAngles { get => angles; set { angles = value; Engine.Say(name + " turned to " + value); } }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
    }

    public class Collider : Component { }

    public class AudioSource : Behaviour
    {
        public bool loop;
        public void Play() => Engine.Say(name + " sound plays" + (loop ? " on loop" : ""));
        public void Stop() => Engine.Say(name + " sound stops");
    }

    public class ParticleEmitter : Component
    {
        bool on;
        public bool emit { get => on; set { if (on != value) Engine.Say(name + (value ? " emits" : " stops emitting")); on = value; } }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static int seed { set => generator = new System.Random(value); }
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Say("log: " + message);
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
    }

    public enum KeyCode { Tab, Space, Escape }

    public static class Input
    {
        internal static KeyCode? down;
        public static bool GetKeyDown(KeyCode key) => down == key;
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static bool lockCursor;
        static bool cursor = true;
        public static bool showCursor
        {
            get => cursor;
            set { if (cursor != value) Engine.Say(value ? "cursor shown" : "cursor hidden"); cursor = value; }
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Application
    {
        /// <summary>The level that LoadLevel last loaded; -1 while the host's own scene plays.</summary>
        public static int loadedLevel = -1;
        public static void LoadLevel(int index) { loadedLevel = index; Engine.Say("load level " + index); }
    }

    public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

    public static class QualitySettings
    {
        static QualityLevel level = QualityLevel.Good;
        public static QualityLevel currentLevel { get => level; set { level = value; Engine.Say("quality " + value); } }
    }

    public struct Rect
    {
        /// <summary>
        /// The arguments are dropped, unlike Unity's Rect, which keeps them.
        /// </summary>
        public Rect(float x, float y, float width, float height) { }
    }

    /// <summary>Blank placeholder: the stand-in draws no skin.</summary>
    public class GUISkin { }

    /// <summary>Blank placeholder: drawn as its name in brackets.</summary>
    public class Texture : Object { }

    public class GUIContent
    {
        public static readonly GUIContent none = new GUIContent();
    }

    /// <summary>Collects the text drawn each frame; Engine prints it when it changes.</summary>
    public static class GUI
    {
        public static GUISkin skin;
        internal static readonly List<string> drawn = new List<string>();
        internal static string clicked;
        internal static int slider, slidersDrawn;
        internal static float sliderValue;

        public static void Box(Rect position, GUIContent content) { }
        public static void Box(Rect position, string text) => drawn.Add(text);
        public static void Label(Rect position, string text) => drawn.Add(text);
        public static void DrawTexture(Rect position, Texture image) => drawn.Add("[" + image.name + "]");

        public static bool Button(Rect position, string text)
        {
            drawn.Add("[" + text + "]");
            return text == clicked;
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) =>
            ++slidersDrawn == slider ? Math.Clamp(sliderValue, leftValue, rightValue) : value;
    }
}
