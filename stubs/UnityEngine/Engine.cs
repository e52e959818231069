// Stand-in for the game engine's player loop (UnityEngine), not the engine itself. A host drives
// it: each Frame runs Update on every enabled behaviour of every active object, then the
// coroutines, then audio time, then a pending Application.LoadLevel, which destroys all but the
// DontDestroyOnLoad objects and has the host lay out the named scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Set by the host: lays out the named scene's objects.</summary>
        public static Action<string> LayOutScene;
        internal static string pendingScene;

        public static bool SceneLoadPending { get { return pendingScene != null; } }
        static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Destroys every object, lasting ones too, and clears time, input and sounds.</summary>
        public static void Reset()
        {
            foreach (GameObject g in GameObject.all.ToArray()) g.Destroy();
            coroutines.Clear();
            pendingScene = null;
            Time.now = 0;
            Input.SetMouse(Vector3.zero, false, false);
            AudioSource.started.Clear();
        }

        public static void Frame()
        {
            Time.now += Time.deltaTime;
            foreach (MonoBehaviour b in GameObject.all.Where(g => g.activeInHierarchy).ToArray()
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray())
            {
                if (b && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update", null);
            }
            Input.SetMouse(Input.mousePosition, false, false);

            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (Time.now >= c.resumeAt - 1e-6) Step(c);
            }

            foreach (AudioSource source in GameObject.all.SelectMany(g => g.components.OfType<AudioSource>()).ToArray())
            {
                source.Advance(Time.deltaTime);
            }

            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject g in GameObject.all.ToArray())
                {
                    if (!Root(g).keep) g.Destroy();
                }
                coroutines.RemoveAll(c => !c.owner);
                LayOutScene(scene);
            }
        }

        static GameObject Root(GameObject g)
        {
            return g.transform.parent == null ? g : Root(g.transform.parent.gameObject);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = Time.now + (wait == null ? 0 : wait.seconds);
        }

        /// <summary>Calls a script's method by name, of any access; false when it has none.</summary>
        internal static bool Call(MonoBehaviour target, string methodName, object value)
        {
            MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == methodName);
            if (method == null) return false;
            method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            return true;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Engine.pendingScene = name; }
    }

    public static class Time
    {
        internal static double now;

        public static float deltaTime { get { return 1f / 60; } }
    }

    public static class Input
    {
        static bool down, up;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>Set by the host: where the pointer is and whether button 0 went down or up this frame.</summary>
        public static void SetMouse(Vector3 position, bool buttonDown, bool buttonUp)
        {
            mousePosition = position;
            down = buttonDown;
            up = buttonUp;
        }

        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 640;
        public static int height { get; set; } = 1136;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
    }
}
