// Stand-in for the game engine's player loop: wakes components, runs Start and Update, and steps
// coroutines once a frame. Engine.Step is the one call that runs a frame; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        private static readonly List<Routine> s_routines = new List<Routine>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
        private static int s_frame;

        private class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object waitingFor;
            public float resumeAt;
            public int yieldedInFrame;
            public bool done;
        }

        /// <summary>
        /// Runs one frame of the given length: Start for behaviours that have not started, Update,
        /// then the coroutines, with those waiting for the end of the frame last.
        /// </summary>
        public static void Step(float deltaTime)
        {
            s_frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour behaviour in LiveBehaviours().Where(b => !b.m_started))
            {
                behaviour.m_started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in LiveBehaviours().Where(b => b.m_started))
            {
                Call(behaviour, "Update");
            }
            ResumeRoutines(false);
            ResumeRoutines(true);
        }

        /// <summary>
        /// Unloads the scene: every object is destroyed and time starts again from 0.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in s_objects.ToArray().Where(o => o.transform.parent == null))
            {
                Object.Destroy(go);
            }
            s_routines.Clear();
            Time.time = 0;
        }

        private static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            foreach (GameObject go in s_objects.ToArray())
            {
                foreach (MonoBehaviour behaviour in go.m_components.OfType<MonoBehaviour>().ToArray())
                {
                    if (go.activeInHierarchy && behaviour.enabled && behaviour.m_awoken && !behaviour.m_destroyed)
                    {
                        yield return behaviour;
                    }
                }
            }
        }

        /// <summary>
        /// Runs Awake on each behaviour of an active object tree that has not yet had it.
        /// </summary>
        internal static void Awaken(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in go.m_components.OfType<MonoBehaviour>().ToArray())
            {
                if (!behaviour.m_awoken && go.activeInHierarchy)
                {
                    behaviour.m_awoken = true;
                    Call(behaviour, "Awake");
                }
            }
            foreach (Transform child in go.transform.m_children.ToArray())
            {
                Awaken(child.gameObject);
            }
        }

        /// <summary>
        /// Calls a lifecycle method by name, public or not, as the engine does.
        /// </summary>
        internal static void Call(Component component, string methodName)
        {
            Type type = component.GetType();
            if (!s_methods.TryGetValue((type, methodName), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                {
                    method = t.GetMethod(methodName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                }
                s_methods[(type, methodName)] = method;
            }
            // Unlike Unity, which logs an exception thrown by Awake, Start or Update and goes on
            // with the other behaviours, this stub lets the exception leave Call, so it stops the
            // rest of that frame's work.
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var running = new Routine { owner = owner };
            running.stack.Push(routine);
            s_routines.Add(running);
            Advance(running);
            return new Coroutine();
        }

        private static void Advance(Routine routine)
        {
            while (routine.stack.Count > 0)
            {
                IEnumerator top = routine.stack.Peek();
                if (!top.MoveNext())
                {
                    routine.stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    routine.stack.Push(nested);
                    continue;
                }
                // A Coroutine from StartCoroutine is not tied to its routine in this stub, so
                // yielding one only waits for the next frame. Unity instead waits until that
                // coroutine has finished.
                routine.waitingFor = top.Current;
                routine.yieldedInFrame = s_frame;
                if (top.Current is WaitForSeconds wait)
                {
                    routine.resumeAt = Time.time + wait.seconds;
                }
                return;
            }
            routine.done = true;
        }

        private static void ResumeRoutines(bool endOfFrame)
        {
            foreach (Routine routine in s_routines.ToArray())
            {
                if (routine.done || routine.owner == null || !routine.owner.gameObject.activeInHierarchy)
                {
                    s_routines.Remove(routine);
                    continue;
                }
                bool waitsForEnd = routine.waitingFor is WaitForEndOfFrame;
                if (waitsForEnd != endOfFrame || (!endOfFrame && routine.yieldedInFrame == s_frame))
                {
                    continue;
                }
                if (routine.waitingFor is WaitForSeconds && Time.time < routine.resumeAt)
                {
                    continue;
                }
                Advance(routine);
            }
        }
    }

    public class YieldInstruction { }

    public class Coroutine : YieldInstruction { }

    public class WaitForEndOfFrame : YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
        /// <summary>
        /// These are writable fields that only Engine.Step and Reset advance. In Unity, Time.time
        /// and Time.deltaTime are read-only properties that the engine keeps.
        /// </summary>
        public static float time;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
