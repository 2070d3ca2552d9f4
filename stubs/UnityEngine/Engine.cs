// Stand-in for the Unity engine's player loop, the host's part that calls the scripts: the example and the tests run frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static List<(MonoBehaviour owner, IEnumerator routine, double due, int frame)> routines = new List<(MonoBehaviour, IEnumerator, double, int)>();
        internal static double now;
        static double fixedTime;
        static int frame;

        /// <summary>
        /// Runs frames of 0.02 s of real time for the given real seconds, each as Unity's player loop
        /// does: Start once before the first Update, FixedUpdate every 0.02 s of scaled time, Update,
        /// due invokes and coroutines, then LateUpdate.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / 0.02); i > 0; i--)
            {
                frame++;
                Time.deltaTime = 0.02f * Time.timeScale;
                now += Time.deltaTime;
                Each(b => { if (!b.started) { b.started = true; Call(b, "Start"); } });
                for (fixedTime += Time.deltaTime; fixedTime >= 0.0199; fixedTime -= 0.02)
                    Each(b => Call(b, "FixedUpdate"));
                Each(b => Call(b, "Update"));
                foreach (var invoke in invokes.Where(v => v.due <= now + 1e-4).ToList())
                    if (invokes.Remove(invoke))
                        Call(invoke.owner, invoke.method);
                foreach (var r in routines.Where(r => r.frame < frame && r.due <= now + 1e-4).ToList())
                    if (routines.Remove(r))
                        Resume(r.owner, r.routine);
                Each(b => Call(b, "LateUpdate"));
            }
        }

        static void Each(Action<Behaviour> action)
        {
            foreach (var go in scene.ToList())
                foreach (var c in go.components.ToList())
                    if (go.inScene && go.activeSelf && c is Behaviour b && b.enabled)
                        action(b);
        }

        /// <summary>Runs a coroutine to its next yield; WaitForSeconds counts scaled time.</summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext() && owner.gameObject.inScene)
                routines.Add((owner, routine, now + (routine.Current is WaitForSeconds w ? w.seconds : 0), frame));
        }

        /// <summary>Calls the method of that name, private ones too, as Unity's messages do.</summary>
        internal static bool Call(Component target, string name, object value = null)
        {
            var method = target.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
            return method != null;
        }
    }
}
