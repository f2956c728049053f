// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which can't
// be had here. It holds only the members that the menu scripts call, plus the player loop and what the
// example and the tests need to play a scene's part. No rendering, sound or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object") { this.name = name; }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour) PlayerLoop.Add(behaviour);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var component in components)
                if (component is T found) return found;
            return null;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { PlayerLoop.Resume(routine); }
    }

    /// <summary>Stand-in only: one call to Frame runs one frame of the scene's behaviours.</summary>
    public static class PlayerLoop
    {
        public const float step = 0.02f;
        public static float time { get; private set; }

        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(IEnumerator routine, float due)> waiting = new List<(IEnumerator, float)>();

        internal static void Add(MonoBehaviour behaviour) { behaviours.Add(behaviour); }

        // Ends the scene: its behaviours get no more Start, Update or coroutine steps.
        internal static void Clear()
        {
            behaviours.Clear();
            waiting.Clear();
        }

        public static void Frame()
        {
            foreach (var b in behaviours.ToArray())
                if (!b.started && b.gameObject.activeSelf && behaviours.Contains(b)) { b.started = true; Call(b, "Start"); }
            foreach (var b in behaviours.ToArray())
                if (b.started && b.gameObject.activeSelf && behaviours.Contains(b)) Call(b, "Update");
            time += step;
            // Waiting coroutines resume even when their object is inactive, unlike Unity, which
            // stops them when the object is deactivated.
            foreach (var w in waiting.ToArray())
                if (w.due <= time && waiting.Remove(w)) Resume(w.routine);
        }

        internal static void Resume(IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            var wait = routine.Current as WaitForSeconds;
            waiting.Add((routine, time + (wait == null ? 0f : wait.seconds)));
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            behaviour.GetType()
                .GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
                ?.Invoke(behaviour, null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the run, unlike Unity, which saves them between sessions.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static string GetString(string key) => strings.TryGetValue(key, out var value) ? value : "";
        public static void SetString(string key, string value) { strings[key] = value; }

        public static void DeleteAll()
        {
            ints.Clear();
            strings.Clear();
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is exclusive.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public struct Vector2
    {
        public float x;
        public float y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    /// <summary>Keeps its velocity as set: there is no physics here.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    /// <summary>Remembers how often it was played.</summary>
    public class AudioSource : Component
    {
        public int timesPlayed;
        public void Play() { timesPlayed++; }
    }

    /// <summary>Remembers the clip that it plays and each clip's speed.</summary>
    public class Animation : Component
    {
        string playing;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public bool Play(string animation)
        {
            // Any name plays and true is returned, unlike Unity, which returns false for a clip it
            // doesn't have.
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name) => playing == name;

        public AnimationState this[string name]
        {
            get
            {
                // An unknown name gets a new state, unlike Unity, which gives null.
                if (!states.TryGetValue(name, out var state)) states[name] = state = new AnimationState();
                return state;
            }
        }
    }

    public class AnimationState
    {
        public float speed = 1f;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() => active;

        /// <summary>Ends the old scene's behaviours and makes the named scene the active one.</summary>
        public static void LoadScene(string sceneName)
        {
            // The switch is immediate and the old objects remain, unlike Unity, which finishes
            // loading in the next frame and destroys the old scene's objects.
            PlayerLoop.Clear();
            active = new Scene { name = sceneName };
        }
    }
}
