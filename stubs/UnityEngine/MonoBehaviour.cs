// Stand-in for the Unity engine's behaviours and player loop: MonoBehaviour (Awake, Start, Update,
// OnDestroy, coroutines) and Host, the one call a host program makes to run a frame.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Host.StartRoutine(this, routine);
        }

        internal void CallAwake()
        {
            if (awoken || destroyed)
            {
                return;
            }
            awoken = true;
            // Only Awake, Start, Update and OnDestroy are ever called in this stub; Unity also
            // calls OnEnable, LateUpdate and the other messages a behaviour declares.
            if (Method("Start") != null || Method("Update") != null)
            {
                Host.live.Add(this);
            }
            Call("Awake");
        }

        internal void CallDestroy()
        {
            if (awoken)
            {
                Call("OnDestroy");
            }
        }

        static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        // The engine calls these by name, private ones included.
        MethodInfo Method(string method)
        {
            (System.Type, string) key = (GetType(), method);
            MethodInfo info;
            if (!methods.TryGetValue(key, out info))
            {
                for (System.Type type = GetType(); info == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                }
                methods[key] = info;
            }
            return info;
        }

        internal void Call(string method)
        {
            MethodInfo info = Method(method);
            if (info != null)
            {
                info.Invoke(this, null);
            }
        }

        internal override Component CloneFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CloneFor(owner);
            copy.awoken = false;
            copy.started = false;
            return copy;
        }
    }

    /// <summary>The host program's side of the engine: the scene's roots and the frame call.</summary>
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
            public int frame;
        }

        class PendingDestroy
        {
            public Object target;
            public float delay;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
        static int frameCount;

        /// <summary>The objects at the root of the scene.</summary>
        public static IList<GameObject> Roots { get { return roots.AsReadOnly(); } }

        /// <summary>
        /// Runs one frame: Start and Update of the active behaviours, the coroutines that are due,
        /// then the destroys asked for in this frame.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour behaviour in live.ToArray())
            {
                if (behaviour.destroyed || !behaviour.gameObject.activeInHierarchy)
                {
                    continue;
                }
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
                behaviour.Call("Update");
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.frame == frameCount)
                {
                    continue;
                }
                routine.wait -= deltaTime;
                if (routine.wait <= 0f)
                {
                    Step(routine);
                }
            }
            foreach (PendingDestroy pending in destroys.ToArray())
            {
                pending.delay -= deltaTime;
                if (pending.delay <= 0f)
                {
                    destroys.Remove(pending);
                    DestroyNow(pending.target);
                }
            }
            live.RemoveAll(b => b.destroyed);
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body, frame = frameCount };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (routine.owner.destroyed || !routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            // Any other yielded value, a nested IEnumerator included, just waits one frame here,
            // whereas Unity runs a yielded IEnumerator as a nested coroutine to its end first.
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.wait = wait != null ? wait.seconds : 0f;
        }

        internal static void ScheduleDestroy(Object target, float delay)
        {
            destroys.Add(new PendingDestroy { target = target, delay = delay });
        }

        static void DestroyNow(Object target)
        {
            if (target is GameObject)
            {
                ((GameObject)target).DestroyNow();
            }
            // A destroyed component is only flagged here: it stays on its object and gets no
            // OnDestroy call, whereas Unity removes it and calls OnDestroy.
            target.destroyed = true;
        }
    }
}
