// Plain stand-in for the part of the Unity engine that runs the scripts: the scene's objects, one call
// that runs one frame, and one that empties the scene. The tests and the example drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frameCount;
        // FixedUpdate runs on the engine's default fixed step, 50 times a game second, so a frame may have none.
        const float FixedStep = 0.02f;
        static float fixedTime;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float until;
        }

        /// <summary>
        /// Runs one frame: wakes each new behaviour of an active object (Awake, then Start), calls
        /// FixedUpdate for each fixed step that falls in the frame, then Update, then moves the
        /// coroutines on. The keys are those pressed this frame.
        /// </summary>
        public static void RunFrame(float deltaTime, params KeyCode[] keys)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.keysDown = keys;
            List<MonoBehaviour> woken = Behaviours().Where(b => !b.awoken).ToList();
            woken.ForEach(b => { b.awoken = true; Call(b, "Awake"); });
            woken.ForEach(b => Call(b, "Start"));
            for (; fixedTime + FixedStep <= Time.time; fixedTime += FixedStep)
                Behaviours().ForEach(b => Call(b, "FixedUpdate"));
            Behaviours().ForEach(b => Call(b, "Update"));
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeSelf)
                    routines.Remove(r);
                else if (routines.Contains(r) && r.frame < frameCount && Time.time >= r.until)
                    Step(r);
            }
            Input.keysDown = new KeyCode[0];
        }

        /// <summary>Empties the scene with its coroutines, as a fresh start does: DontDestroyOnLoad keeps nothing.</summary>
        public static void LoadEmptyScene()
        {
            objects.ToList().ForEach(Object.Destroy);
            routines.Clear();
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

        internal static void StopRoutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

        // Runs the coroutine to its next yield: null waits one frame, WaitForSeconds that much game time.
        static void Step(Routine r)
        {
            routines.Remove(r);
            if (!r.body.MoveNext())
                return;
            r.frame = frameCount;
            r.until = Time.time + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            routines.Add(r);
        }

        static List<MonoBehaviour> Behaviours() => objects.Where(o => o.activeSelf).ToList()
            .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void Call(MonoBehaviour b, string method)
        {
            if (!b.destroyed)
                b.GetType().GetMethod(method, Members, null, Type.EmptyTypes, null)?.Invoke(b, null);
        }
    }
}
