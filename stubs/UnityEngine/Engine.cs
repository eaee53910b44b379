// Stands in for Unity's player loop and build settings: the scene list, the loading of scenes and
// the frames that send the scripts their messages. A plain stand-in, not Unity's own code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// The build settings: each scene's name and the method that creates its objects.
        /// </summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        /// <summary>
        /// The objects of the current scene.
        /// </summary>
        public static readonly List<GameObject> Objects = new List<GameObject>();

        public static string SceneName { get; private set; }

        private static string requested;

        internal static void Request(string name)
        {
            if (Scenes.ContainsKey(name))
            {
                requested = name;
            }
            else
            {
                Console.WriteLine("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            }
        }

        /// <summary>
        /// Drops the current scene's objects and builds the named scene; its scripts start next frame.
        /// </summary>
        public static void Load(string name)
        {
            Objects.Clear();
            SceneName = name;
            Scenes[name]();
        }

        /// <summary>
        /// One frame in Unity's order: Start, FixedUpdate, 2D physics, Update, LateUpdate, then the
        /// scene asked for, if any.
        /// </summary>
        public static void Frame()
        {
            Broadcast("Start");
            Broadcast("FixedUpdate");
            foreach (Rigidbody2D body in Active<Rigidbody2D>())
            {
                Vector3 position = body.transform.position;
                position = new Vector3(position.x + body.velocity.x * Time.deltaTime, position.y + body.velocity.y * Time.deltaTime, position.z);
                body.transform.position = position;
                foreach (BoxCollider2D box in Active<BoxCollider2D>().Where(box => box.isTrigger))
                {
                    Vector3 centre = box.transform.position;
                    bool inside = Math.Abs(position.x - centre.x) <= box.size.x / 2 && Math.Abs(position.y - centre.y) <= box.size.y / 2;
                    if (inside && body.touching.Add(box))
                    {
                        Send(body.gameObject, "OnTriggerEnter2D", box);
                    }
                    else if (!inside && body.touching.Remove(box))
                    {
                        Send(body.gameObject, "OnTriggerExit2D", box);
                    }
                }
            }
            Broadcast("Update");
            Broadcast("LateUpdate");
            Input.EndFrame();
            if (requested != null)
            {
                string name = requested;
                requested = null;
                Load(name);
            }
        }

        /// <summary>
        /// The components of that type on the scene's active objects.
        /// </summary>
        internal static List<T> Active<T>()
        {
            return Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();
        }

        /// <summary>
        /// The object's names from the root of the hierarchy, joined by '/'.
        /// </summary>
        public static string Path(GameObject o)
        {
            return o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;
        }

        /// <summary>
        /// Start reaches each enabled script once, the other messages only scripts already started;
        /// an object or script switched off during the frame gets no more.
        /// </summary>
        private static void Broadcast(string message)
        {
            bool starting = message == "Start";
            foreach (MonoBehaviour script in Active<MonoBehaviour>())
            {
                if (script.enabled && script.gameObject.activeInHierarchy && script.started != starting)
                {
                    script.started = true;
                    Call(script, message);
                }
            }
        }

        /// <summary>
        /// A trigger message reaches every script of the object, disabled ones too.
        /// </summary>
        internal static void Send(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
            {
                Call(script, message, argument);
            }
        }

        // Messages are found by name, private ones too, as Unity does.
        private static void Call(MonoBehaviour script, string message, params object[] arguments)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }
}
