// A stand-in for the Unity engine's player loop: fixed steps, Start, FixedUpdate, contact messages between boxes,
// Update and coroutines. No drawing, no forces and no blocking: boxes pass through each other, only the messages are sent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const float stepTime = 0.02f;
        internal static int steps;
        internal static string activeScene = "";
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int wake)> coroutines = new List<(MonoBehaviour, IEnumerator, int)>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        public static void Step(int count = 1)
        {
            for (int s = 0; s < count; s++)
            {
                steps++;
                foreach (MonoBehaviour script in Scripts().Where(script => !script.started))
                {
                    script.started = true;
                    Send(script, "Start");
                }
                // Update follows FixedUpdate exactly once in each 0.02-second step, unlike Unity,
                // where Update runs once per rendered frame at its own rate.
                Scripts().ForEach(script => Send(script, "FixedUpdate"));
                Contacts();
                Scripts().ForEach(script => Send(script, "Update"));
                foreach (var coroutine in coroutines.ToList())
                {
                    if (coroutine.wake <= steps && coroutines.Remove(coroutine))
                    {
                        Run(coroutine.owner, coroutine.routine);
                    }
                }
                objects.RemoveAll(destroyed.Contains);
                coroutines.RemoveAll(coroutine => destroyed.Contains(coroutine.owner.gameObject));
                destroyed.Clear();
            }
        }

        // Empties the scene, time, held keys and active scene.
        public static void Reset()
        {
            steps = 0;
            activeScene = "";
            objects.Clear();
            destroyed.Clear();
            kept.Clear();
            coroutines.Clear();
            touching.Clear();
            Input.held.Clear();
        }

        internal static GameObject Owner(Object obj)
        {
            return obj as GameObject ?? ((Component)obj).gameObject;
        }

        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                int wait = routine.Current is WaitForSeconds w ? (int)Math.Ceiling(w.seconds / stepTime - 0.001f) : 1;
                coroutines.Add((owner, routine, steps + Math.Max(1, wait)));
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToList();
        }

        // Messages are found by name among a script's private and public methods, as Unity finds them.
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static void Contacts()
        {
            List<BoxCollider2D> boxes = objects.SelectMany(obj => obj.components.OfType<BoxCollider2D>()).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if (Overlap(boxes[i], boxes[j]))
                    {
                        now.Add((boxes[i], boxes[j]));
                    }
                }
            }
            foreach (var pair in now.Except(touching))
            {
                Contact(pair.Item1, pair.Item2, "Enter");
            }
            foreach (var pair in touching.Except(now))
            {
                Contact(pair.Item1, pair.Item2, "Exit");
            }
            touching = now;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position;
            // Size is taken as is, unlike Unity, where a box collider also scales with its
            // transform and can be offset.
            return Math.Abs(pa.x - pb.x) * 2f < a.size.x + b.size.x && Math.Abs(pa.y - pb.y) * 2f < a.size.y + b.size.y;
        }

        // OnTrigger…2D when either box isTrigger, else OnCollision…2D, to the scripts of both live objects.
        static void Contact(BoxCollider2D a, BoxCollider2D b, string phase)
        {
            // Messages go out with no Rigidbody2D present, unlike Unity, where one of the two
            // objects must have one for contacts to be reported.
            bool trigger = a.isTrigger || b.isTrigger;
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                object arg = trigger ? other : new Collision2D { gameObject = other.gameObject };
                if (objects.Contains(self.gameObject))
                {
                    self.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(script => Send(script, message, arg));
                }
            }
        }
    }
}
