// Stands in for the Unity engine: the duties that Unity's player does itself, driven here by the host.
// Scenes are registered as code that builds their objects; LoadScene builds one and calls Awake,
// then Start; coroutines wait on a clock that the host moves on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(float at, IEnumerator routine)> waiting = new List<(float, IEnumerator)>();
        static float clock;

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        // Seconds until the next waiting coroutine resumes, or null when none waits.
        public static float? NextWait => waiting.Count == 0 ? null : waiting.Min(w => w.at) - clock;

        // Moves the clock on, resuming each coroutine whose wait has passed, in order.
        public static void Advance(float seconds)
        {
            float until = clock + seconds;
            while (waiting.Count > 0 && waiting.MinBy(w => w.at) is var next && next.at <= until)
            {
                waiting.Remove(next);
                clock = next.at;
                Resume(next.routine);
            }
            clock = until;
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
                waiting.Add((clock + wait, routine));
            }
        }

        internal static void Load(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                throw new ArgumentException($"Scene '{name}' is not registered.");
            }
            objects.Clear();
            waiting.Clear();
            build();
            var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (string message in new[] { "Awake", "Start" })
            {
                foreach (MonoBehaviour behaviour in behaviours)
                {
                    behaviour.GetType()
                        .GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        ?.Invoke(behaviour, null);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
    }
}
