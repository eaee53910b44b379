// Stands in for Unity's engine (animation, rendering and physics components): a plain stand-in
// that lets the game's scripts run, holding only what they, the start and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the parameters that the scripts set; no animation is played.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;

        public void SetInteger(string name, int value) => parameters[name] = value;

        public int GetInteger(string name) => parameters.TryGetValue(name, out object value) ? (int)value : 0;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    /// <summary>
    /// Blank placeholder art that only carries its name.
    /// </summary>
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>
    /// A box of the given size centred on its transform.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal float Distance(Vector3 point)
        {
            Vector3 centre = transform.position;
            float dx = Math.Max(Math.Abs(point.x - centre.x) - size.x / 2, 0);
            float dy = Math.Max(Math.Abs(point.y - centre.y) - size.y / 2, 0);
            float dz = Math.Max(Math.Abs(point.z - centre.z) - size.z / 2, 0);
            return MathF.Sqrt(dx * dx + dy * dy + dz * dz);
        }
    }

    /// <summary>
    /// Moves its object, stands it on solid boxes and tells its scripts of the triggers it enters.
    /// </summary>
    public class CharacterController : Collider
    {
        private readonly HashSet<BoxCollider> touching = new HashSet<BoxCollider>();

        public void Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
            foreach (BoxCollider box in Engine.Active<BoxCollider>())
            {
                Vector3 position = transform.position;
                // The feet lie 1 below the position, as with the default height of 2.
                if (!box.isTrigger && box.Distance(position - new Vector3(0, 1, 0)) == 0)
                {
                    transform.position = new Vector3(position.x, box.transform.position.y + box.size.y / 2 + 1, position.z);
                }
            }
            foreach (BoxCollider box in Engine.Active<BoxCollider>().Where(box => box.isTrigger))
            {
                if (box.Distance(transform.position) > 0)
                {
                    touching.Remove(box);
                }
                else if (touching.Add(box))
                {
                    Engine.Send(gameObject, "OnTriggerEnter", box);
                }
            }
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Whether an active solid box on a layer of the mask lies within radius of the position.
        /// </summary>
        public static bool CheckSphere(Vector3 position, float radius, int layerMask)
        {
            return Engine.Active<BoxCollider>().Any(box => !box.isTrigger && (layerMask & (1 << box.gameObject.layer)) != 0 && box.Distance(position) <= radius);
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    /// <summary>
    /// Moved by Engine each frame by its velocity.
    /// </summary>
    public class Rigidbody2D : Component
    {
        internal readonly HashSet<Collider2D> touching = new HashSet<Collider2D>();

        public Vector2 velocity;
    }
}
