// Stands in for Unity's engine (objects, components, transforms, time and the console): a plain
// stand-in that lets the game's scripts run, holding only what they, the start and the tests call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine names.
    /// </summary>
    public class Object
    {
        public string name { get; set; }
    }

    /// <summary>
    /// An object of the current scene: a name, a tag, a layer, its components and whether it is active.
    /// </summary>
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf => active;

        // An object is only active in the hierarchy when every parent is active too.
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Looks on this object first, then depth first through its active children.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class
        {
            return GetComponent<T>() ?? Engine.Objects
                .Where(child => child.transform.parent == transform && child.activeSelf)
                .Select(child => child.GetComponentInChildren<T>())
                .FirstOrDefault(found => found != null);
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// Finds an active object by its name, or by the end of its path when the name holds '/'.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && ("/" + Engine.Path(o)).EndsWith("/" + name));
        }
    }

    /// <summary>
    /// A part of a GameObject.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Base of the game's scripts; Engine sends them their messages by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class ScriptableObject : Object
    {
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
    }

    /// <summary>
    /// Position and rotation. A child keeps its offset from its parent when the parent moves; the
    /// rotation is not inherited.
    /// </summary>
    public class Transform : Component
    {
        private Transform parentTransform;
        private Vector3 localPosition;

        public Quaternion rotation;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                // The object stays where it is in the world, as in Unity.
                Vector3 world = position;
                parentTransform = value;
                position = world;
            }
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value.x, value.y, value.z);
        }

        public Vector3 right => rotation * new Vector3(1, 0, 0);

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public Vector3 TransformPoint(Vector3 point)
        {
            return position + rotation * point;
        }

        /// <summary>
        /// Turns the forward axis toward the target, with no roll.
        /// </summary>
        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            float flat = Mathf.Sqrt(direction.x * direction.x + direction.z * direction.z);
            rotation = Quaternion.Euler(-Mathf.Atan2(direction.y, flat) * Mathf.Rad2Deg, Mathf.Atan2(direction.x, direction.z) * Mathf.Rad2Deg, 0);
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles = eulerAngles + eulers;
        }
    }

    public class SerializeFieldAttribute : System.Attribute
    {
    }

    public enum Space
    {
        World,
        Self
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts 0.02 s.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        public static void LogWarning(object message, Object context)
        {
            System.Console.WriteLine("Warning: " + message);
        }
    }
}
