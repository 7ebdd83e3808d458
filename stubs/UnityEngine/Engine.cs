// Stand-in for what Unity's player loop and input do for the host: it steps frames (Start, Update,
// due Invoke calls and coroutines, then a pending scene load), presses keys and builds scenes
// through the builder that the host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // Builds the scene of the given index; called by SceneManager.LoadScene at the end of a frame.
        public static Action<int> SceneBuilder;
        public static bool QuitRequested;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        internal static float time;
        internal static int loadedLevel;
        internal static int? pendingLevel;
        static readonly List<Tuple<MonoBehaviour, float, IEnumerator>> routines = new List<Tuple<MonoBehaviour, float, IEnumerator>>();

        // One frame of the given length; returns whether a scene was loaded at its end.
        public static bool Step(float seconds)
        {
            time += seconds;
            List<Tuple<MonoBehaviour, float, IEnumerator>> due = routines.FindAll(r => r.Item2 <= time);

            List<MonoBehaviour> behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
                Call(behaviour, "Update");
            foreach (Tuple<MonoBehaviour, float, IEnumerator> routine in due)
            {
                routines.Remove(routine);
                if (routine.Item1)
                    Advance(routine.Item1, routine.Item3);
            }
            held.Clear();
            released.Clear();

            if (pendingLevel == null)
                return false;
            foreach (GameObject gameObject in objects.ToArray())
                Object.Destroy(gameObject);
            routines.Clear();
            loadedLevel = pendingLevel.Value;
            pendingLevel = null;
            SceneBuilder(loadedLevel);
            return true;
        }

        // The key is pressed and released during the next frame while the others are held.
        public static void Press(KeyCode key, params KeyCode[] heldKeys)
        {
            released.Add(key);
            held.UnionWith(heldKeys);
        }

        internal static void Advance(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext())
                return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            routines.Add(Tuple.Create(owner, time + (wait == null ? 0 : wait.seconds), routine));
        }

        // Calls a method found by name, public or not, as Unity does for its messages.
        internal static void Call(object target, string methodName)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
