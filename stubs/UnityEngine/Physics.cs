// A plain stand-in for the Unity engine: boxes that overlap, bodies the host carries, and what they show and play.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1f, 1f);

        internal bool Overlaps(Vector2 point, Vector2 otherSize)
        {
            return enabled && gameObject.activeInHierarchy && Math.Abs(transform.position.x - point.x) <= (size.x + otherSize.x) / 2f
                && Math.Abs(transform.position.y - point.y) <= (size.y + otherSize.y) / 2f;
        }
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapBox(Vector2 point, Vector2 size, float angle, int layerMask)
        {
            return Engine.FindCollider(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.Overlaps(point, size));
        }

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            return new RaycastHit2D { collider = Engine.FindCollider(c => c.Overlaps(origin, Vector2.zero)) };
        }
    }

    public enum RigidbodyType2D
    {
        Dynamic,
        Static
    }

    public enum ForceMode2D
    {
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        RigidbodyType2D type;

        public RigidbodyType2D bodyType
        {
            get { return type; }
            set
            {
                type = value;
                if (value == RigidbodyType2D.Static)
                {
                    Sleep();
                }
            }
        }

        public void Sleep()
        {
            velocity = Vector2.zero;
        }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (type == RigidbodyType2D.Dynamic)
            {
                velocity = (Vector3)velocity + force;
            }
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.GetValueOrDefault(name);
        }
    }

    public class AudioSource : Behaviour
    {
        public int playCount;

        public void Play()
        {
            playCount++;
        }
    }
}
