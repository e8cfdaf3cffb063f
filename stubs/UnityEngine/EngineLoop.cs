// Stand-in for the Unity engine (not the engine itself): the host's frame loop with simulated
// time, Start/Update calls and coroutines, and the yield instructions the scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineLoop
    {
        /// <summary>Simulated seconds per frame.</summary>
        public const float FrameTime = 1f / 30;

        private class Routine
        {
            public MonoBehaviour Owner;
            public readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
            public float WakeTime;
            public bool AtEndOfFrame;
            public bool Stopped;
        }

        private static readonly List<Routine> routines = new List<Routine>();

        /// <summary>
        /// Runs one frame: Start before the first Update, Update on active objects, coroutines,
        /// then those waiting for the end of the frame.
        /// </summary>
        public static void RunFrame()
        {
            // Time advances by a fixed 1/30 second at the start of each frame in this stub, unlike
            // Unity, where Time.time follows the real time that has passed.
            Time.time += FrameTime;
            foreach (var behaviour in LiveBehaviours().Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }

            foreach (var behaviour in LiveBehaviours().Where(behaviour => behaviour.started))
            {
                behaviour.Send("Update");
            }

            Resume(false);
            Resume(true);
        }

        /// <summary>Enabled behaviours on active objects, checked as the frame reaches each one.</summary>
        private static IEnumerable<Behaviour> LiveBehaviours()
        {
            return GameObject.all.ToArray()
                .SelectMany(gameObject => gameObject.components.ToArray())
                .OfType<Behaviour>()
                .Where(behaviour => behaviour.enabled && behaviour.live && !behaviour.destroyed);
        }

        private static void Resume(bool endOfFrame)
        {
            foreach (var routine in routines.ToArray())
            {
                if (!routine.Stopped && routine.AtEndOfFrame == endOfFrame && Time.time >= routine.WakeTime)
                {
                    Step(routine);
                }
            }

            routines.RemoveAll(routine => routine.Stopped);
        }

        internal static void Start(MonoBehaviour owner, IEnumerator enumerator)
        {
            var routine = new Routine { Owner = owner };
            routine.Stack.Push(enumerator);
            routines.Add(routine);
            Step(routine);
        }

        /// <summary>Runs the coroutine to its next yield; a yielded IEnumerator runs nested.</summary>
        private static void Step(Routine routine)
        {
            routine.AtEndOfFrame = false;
            routine.WakeTime = 0;
            while (!routine.Stopped)
            {
                var top = routine.Stack.Peek();
                if (!top.MoveNext())
                {
                    routine.Stack.Pop();
                    routine.Stopped = routine.Stack.Count == 0;
                    continue;
                }

                var nested = top.Current as IEnumerator;
                var wait = top.Current as WaitForSeconds;
                if (nested != null)
                {
                    routine.Stack.Push(nested);
                    continue;
                }

                if (wait != null)
                {
                    routine.WakeTime = Time.time + wait.Seconds;
                }

                routine.AtEndOfFrame = top.Current is WaitForEndOfFrame;
                return;
            }
        }

        internal static void StopCoroutines(Component owner)
        {
            routines.ForEach(routine => routine.Stopped |= routine.Owner == owner);
        }

        internal static void StopInactiveCoroutines()
        {
            routines.ForEach(routine => routine.Stopped |= !routine.Owner.gameObject.activeInHierarchy);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime
        {
            // deltaTime is always the fixed FrameTime here, whereas Unity reports the measured
            // length of the last frame.
            get { return EngineLoop.FrameTime; }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }
}
