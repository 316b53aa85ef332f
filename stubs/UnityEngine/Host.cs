// The host's loop: a stand-in of its own for what the game engine does around the scripts (not an
// engine API). It runs frames of 0.02 s, or of frameTime, with physics steps of 0.02 s, and plays
// the contacts that its physics engine would report.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal const float frame = 0.02f;
        /// <summary>The length of a rendered frame; the physics steps stay 0.02 s apart.</summary>
        public static float frameTime = frame;
        static float fixedTime;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly HashSet<Behaviour> started = new HashSet<Behaviour>();

        /// <summary>Empties the scene, the pending calls, the tweens and the input.</summary>
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            started.Clear();
            DG.Tweening.Tween.running.Clear();
            ControlFreak2.CF2Input.axes.Clear();
            Time.time = fixedTime = 0;
            frameTime = frame;
        }

        /// <summary>
        /// Runs frames for this many seconds. Each frame: Start once before a behaviour's first frame,
        /// the clock's step, each physics step now due (FixedUpdate, the rigidbodies' step), Update,
        /// due Invoke calls, the tweens, LateUpdate.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < System.Math.Round(seconds / frameTime); i++)
            {
                foreach (var b in Active().Where(started.Add))
                    b.Message("Start");
                Time.time += frameTime;
                for (; fixedTime < Time.time - frame / 2; fixedTime += frame)
                {
                    Call("FixedUpdate");
                    foreach (var body in Object.FindObjectsOfType<Rigidbody>())
                        body.Step();
                }
                Call("Update");
                foreach (var due in invokes.Where(c => c.time <= Time.time + frameTime / 2).ToList())
                {
                    invokes.Remove(due);
                    due.behaviour.Message(due.method);
                }
                DG.Tweening.Tween.Step(frameTime);
                Call("LateUpdate");
            }
        }

        static List<Behaviour> Active() => Object.FindObjectsOfType<Behaviour>().Where(b => b.enabled).ToList();

        static void Call(string method)
        {
            foreach (var b in Active())
                b.Message(method);
        }

        /// <summary>Two colliders begin to touch: OnTriggerEnter to both when either is a trigger, else OnCollisionEnter.</summary>
        public static void Enter(Collider a, Collider b) => Contact("Enter", a, b);
        public static void Stay(Collider a, Collider b) => Contact("Stay", a, b);
        public static void Exit(Collider a, Collider b) => Contact("Exit", a, b);

        static void Contact(string phase, Collider a, Collider b)
        {
            if (!a.enabled || !b.enabled || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy)
                return;
            bool trigger = a.isTrigger || b.isTrigger;
            a.gameObject.SendMessage((trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? b : new Collision { gameObject = b.gameObject });
            b.gameObject.SendMessage((trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? a : new Collision { gameObject = a.gameObject });
        }

        /// <summary>A particle of system hits target: OnParticleCollision(target) to the system's object while it emits.</summary>
        public static void ParticleHit(ParticleSystem system, GameObject target)
        {
            if (system.emitting && system.gameObject.activeInHierarchy)
                system.gameObject.SendMessage("OnParticleCollision", target);
        }
    }
}
