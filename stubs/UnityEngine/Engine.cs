// A plain stand-in for the Unity player's loop: the host calls it to run frames, touches and contacts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frame = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> pendingDestroys = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static float time;
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static Touch? pendingTouch;

        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due;
            public float rate;
        }

        /// <summary>
        /// Runs one frame in Unity's order: Awake and Start for what is newly active, FixedUpdate while time runs, Update, the due Invokes, then the Destroys.
        /// </summary>
        public static void Step()
        {
            Input.touch = pendingTouch;
            pendingTouch = null;
            List<MonoBehaviour> fresh;
            while ((fresh = Live().Where(b => !started.Contains(b)).ToList()).Count > 0)
            {
                fresh.ForEach(b => Send(b, "Awake"));
                started.UnionWith(fresh);
                fresh.ForEach(b => Send(b, "Start"));
            }
            foreach (string message in Time.timeScale > 0f ? new[] { "FixedUpdate", "Update" } : new[] { "Update" })
            {
                foreach (MonoBehaviour behaviour in Live().Where(started.Contains))
                {
                    Send(behaviour, message);
                }
            }
            time += Time.deltaTime;
            foreach (Invocation call in invokes.FindAll(i => i.due <= time + 0.001f))
            {
                if (call.rate > 0f)
                {
                    call.due += call.rate;
                }
                else
                {
                    invokes.Remove(call);
                }
                if (call.target != null)
                {
                    Send(call.target, call.method);
                }
            }
            foreach (GameObject obj in pendingDestroys.ToList())
            {
                DestroyNow(obj);
            }
            pendingDestroys.Clear();
            Input.touch = null;
        }

        public static void Tap(float x, float y)
        {
            pendingTouch = new Touch { position = new Vector2(x, y), phase = TouchPhase.Began };
        }

        /// <summary>
        /// Carries the collider's object to the point and tells both sides of every contact it then has.
        /// </summary>
        public static List<Collider2D> Move(Collider2D collider, Vector2 to)
        {
            collider.transform.position = to;
            List<Collider2D> met = Colliders().Where(c => c != collider && c.Overlaps(to, collider.size)).ToList();
            foreach (Collider2D other in met)
            {
                bool trigger = collider.isTrigger || other.isTrigger;
                SendAll(collider.gameObject, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? other : new Collision2D { collider = other });
                SendAll(other.gameObject, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? collider : new Collision2D { collider = collider });
            }
            return met;
        }

        public static void Clear()
        {
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            pendingDestroys.Clear();
            invokes.Clear();
            started.Clear();
            time = 0f;
            Time.timeScale = 1f;
            Input.touch = pendingTouch = null;
            Application.isQuitting = false;
        }

        internal static Collider2D FindCollider(Func<Collider2D, bool> match)
        {
            return Colliders().FirstOrDefault(match);
        }

        static List<Collider2D> Colliders()
        {
            return objects.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
        }

        static List<MonoBehaviour> Live()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        static void SendAll(GameObject obj, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, message, argument);
            }
        }

        static void Send(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        static void DestroyNow(GameObject obj)
        {
            obj.destroyed = true;
            objects.Remove(obj);
            obj.transform.SetParent(null);
            foreach (GameObject child in objects.FindAll(o => ReferenceEquals(o.transform.parent, obj.transform)))
            {
                DestroyNow(child);
            }
        }
    }
}
