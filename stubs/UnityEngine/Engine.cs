// Stand-in for the Unity engine: the frame loop, time and coroutines. Engine.Step is the stand-in's
// own call, with which the host drives frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static double now;

        // One frame of the given length: Awake, Start, FixedUpdate (while time runs), Update, then
        // the coroutines, on live and active objects.
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            foreach (var behaviour in Behaviours().Where(b => !b.woken))
            {
                behaviour.woken = true;
                Call(behaviour, "Awake");
            }
            foreach (var behaviour in Behaviours().Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            if (Time.timeScale > 0)
                foreach (var behaviour in Behaviours())
                    if (behaviour.enabled && behaviour.started)
                        Call(behaviour, "FixedUpdate");
            foreach (var behaviour in Behaviours())
                if (behaviour.enabled && behaviour.started)
                    Call(behaviour, "Update");
            foreach (var coroutine in coroutines.ToList())
            {
                if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy)
                    coroutines.Remove(coroutine);
                else if (coroutines.Contains(coroutine) && now >= coroutine.resumeAt - 1e-4)
                    Advance(coroutine);
            }
        }

        static List<MonoBehaviour> Behaviours() =>
            GameObject.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();

        // Messages are found by name, public or private, as the engine does.
        internal static void Call(MonoBehaviour behaviour, string methodName, object value = null)
        {
            if (behaviour.destroyed || !behaviour.gameObject.activeInHierarchy)
                return;
            var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(behaviour, method.GetParameters().Length == 1 ? new[] { value } : null);
        }

        internal static void Advance(Coroutine coroutine)
        {
            if (coroutine.routine.MoveNext())
                coroutine.resumeAt = now + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            else
                coroutines.Remove(coroutine);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
    }

    // Counts game time, so a paused game waits.
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
