// Stand-in for the Unity engine's player loop: the scene's objects, the messages the engine sends
// (Awake, OnEnable, Start, Update, found by name as Unity does), coroutines and the clock. A host
// calls Engine.Frame or Engine.RunUntilIdle to run frames; Time.deltaTime is a fixed step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double until;
        }

        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> doomed = new List<Object>();
        internal static double clock;

        /// <summary>Exceptions that messages, coroutines and clicks threw, logged as Unity's console does.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        internal static void AddToScene(GameObject go)
        {
            foreach (var each in Tree(go))
            {
                each.inScene = true;
                scene.Add(each);
            }
            if (go.activeInHierarchy)
                Enable(go);
        }

        internal static void RemoveFromScene(GameObject go)
        {
            foreach (var each in Tree(go))
            {
                each.inScene = false;
                scene.Remove(each);
            }
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));
        }

        /// <summary>Live components of the scene's active objects, in the order the objects were made.</summary>
        internal static IEnumerable<Component> Components()
        {
            return scene.ToList().Where(go => go.activeInHierarchy).SelectMany(go => go.components.ToList()).Where(c => c != null);
        }

        /// <summary>Awake on first activation, then OnEnable, for the object and its active children.</summary>
        internal static void Enable(GameObject go)
        {
            foreach (var behaviour in go.components.OfType<MonoBehaviour>().ToList())
                Enable(behaviour);
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf)
                    Enable(child.gameObject);
        }

        internal static void Enable(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            Send(behaviour, "OnEnable");
        }

        static void Send(MonoBehaviour behaviour, string message)
        {
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null || behaviour == null)
                return;
            try
            {
                method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void DestroyAtFrameEnd(Object obj)
        {
            doomed.Add(obj);
        }

        static void DestroyDoomed()
        {
            foreach (var obj in doomed.ToList())
                Object.DestroyNow(obj);
            doomed.Clear();
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body });
        }

        static void Step(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return;
            }
            if (routine.body.Current is WaitForSeconds wait)
                routine.until = clock + wait.seconds;
            routines.Add(routine);
        }

        static void Resume(Func<Routine, bool> due)
        {
            foreach (var routine in routines.Where(due).ToList())
            {
                routines.Remove(routine);
                if (routine.owner != null && routine.owner.gameObject.activeInHierarchy)
                    Step(routine);
            }
        }

        /// <summary>
        /// One frame: Start for what has not started, Update, then the coroutines that are due. What the
        /// host's touches destroyed between frames goes first, as their frame's end; what this frame's
        /// scripts destroyed goes before the end-of-frame coroutines.
        /// </summary>
        public static void Frame()
        {
            DestroyDoomed();
            clock += Time.deltaTime;
            foreach (var behaviour in Components().OfType<MonoBehaviour>())
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            foreach (var behaviour in Components().OfType<MonoBehaviour>())
                if (behaviour.started)
                    Send(behaviour, "Update");
            Resume(r => r.body.Current == null || (r.body.Current is WaitForSeconds && r.until <= clock + 1e-6));
            DestroyDoomed();
            Resume(r => r.body.Current is WaitForEndOfFrame);
        }

        /// <summary>Runs one frame, then more while coroutines wait, up to a bound.</summary>
        public static void RunUntilIdle(int maxFrames = 1000)
        {
            Frame();
            for (int i = 0; routines.Count > 0 && i < maxFrames; i++)
                Frame();
        }

        /// <summary>Unloads every object of the scene and its coroutines, as a single scene load does.</summary>
        public static void Clear()
        {
            foreach (var go in scene.ToList())
                if (go.transform.parent == null)
                    Object.DestroyNow(go);
            doomed.Clear();
            routines.Clear();
        }
    }

    public sealed class WaitForEndOfFrame { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        const float Step = 0.02f;
        public static float timeScale = 1f;
        public static float deltaTime { get { return Step * timeScale; } }
    }
}
