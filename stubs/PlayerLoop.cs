// Stand-in for the Unity engine: its player loop. The start calls RunFrame; each frame is one fixed
// step of game time, so a run repeats whatever the wall clock does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float step = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        private static readonly List<Invocation> invocations = new List<Invocation>();
        internal static int frameCount;
        internal static double time;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int resumeFrame;
            public double resumeTime;
        }

        private class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float rate;
        }

        /// <summary>A prefab: an object kept outside the scene, for Instantiate to copy.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        /// <summary>Empties the world, objects kept across loads included, before the app starts anew.</summary>
        public static void Reset()
        {
            objects.ForEach(MarkDestroyed);
            objects.Clear();
            routines.Clear();
            invocations.Clear();
            destroyQueue.Clear();
            Physics.overlaps.Clear();
        }

        public static void RunFrame()
        {
            SceneManager.LoadPending();
            frameCount++;
            time += step;
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                if (Call(script, "Start") is IEnumerator routine) StartRoutine(script, routine);
            }
            foreach (MonoBehaviour script in Scripts()) Call(script, "FixedUpdate");
            Physics.Step();
            foreach (MonoBehaviour script in Scripts().Where(s => s.started)) Call(script, "Update");
            foreach (Invocation invocation in invocations.Where(i => time + 1e-6 >= i.due).ToList())
            {
                if (invocation.rate > 0 && invocation.owner) invocation.due += invocation.rate;
                else invocations.Remove(invocation);
                if (invocation.owner) Call(invocation.owner, invocation.method);
            }
            foreach (Routine routine in routines.Where(r => frameCount >= r.resumeFrame && time + 1e-6 >= r.resumeTime).ToList())
            {
                if (routines.Contains(routine) && (!routine.owner || !Advance(routine))) routines.Remove(routine);
            }
            destroyQueue.ForEach(o => { MarkDestroyed(o); objects.Remove(o); });
            destroyQueue.Clear();
        }

        /// <summary>Runs frames until that much game time has passed, one frame at least.</summary>
        public static void Run(float seconds)
        {
            for (int frames = Math.Max(1, (int)Math.Round(seconds / step)); frames > 0; frames--) RunFrame();
        }

        /// <summary>Calls a script's method by name, if it has one; what it throws is printed and the frame goes on.</summary>
        internal static object Call(MonoBehaviour script, string method, params object[] args)
        {
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return info?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (Advance(routine)) routines.Add(routine);
        }

        internal static void AddInvocation(MonoBehaviour owner, string method, float delay, float rate)
        {
            invocations.Add(new Invocation { owner = owner, method = method, due = time + delay, rate = rate });
        }

        internal static void MarkDestroyed(GameObject obj)
        {
            obj.destroyed = true;
            obj.components.ForEach(c => c.destroyed = true);
        }

        // Active objects' scripts, as they stand when the pass begins.
        private static IEnumerable<MonoBehaviour> Scripts()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().Where(s => s.gameObject.activeSelf && !s.destroyed);
        }

        // Runs a coroutine to its next yield; false once it has ended.
        private static bool Advance(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Report(e);
                return false;
            }
            routine.resumeFrame = frameCount + 1;
            routine.resumeTime = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
            return true;
        }

        private static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message);
    }
}
