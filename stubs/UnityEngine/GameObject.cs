/*
 * Keeps the scene's objects in Engine.objects, activates behaviours through the active flag, and
 * calls their lifecycle and message methods by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/*==============================================================================
@file 
    GameObject.cs

@brief
    Stand-in for the Unity engine (not the engine itself): objects, components
    and behaviours as the Unity 3 engine runs them. An object's active flag is
    its own; activation calls Awake once, then OnEnable, and deactivation
    calls OnDisable, on each of its behaviours.

==============================================================================*/
namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Engine.objects.Where(go => go.active).SelectMany(go => go.components)
                .Where(type.IsInstanceOfType).ToArray();
        }

        // Destroys an object with its children: OnDisable, then OnDestroy.
        public static void Destroy(Object obj)
        {
            // Destruction takes effect at once here, and anything that is not a GameObject throws
            // on this cast; Unity defers destruction to the end of the frame and can destroy a
            // single component.
            GameObject go = (GameObject)obj;
            foreach (Transform child in go.transform.children.ToArray())
            {
                Destroy(child.gameObject);
            }
            go.active = false;
            go.Send("OnDestroy", null);
            go.transform.parent = null;
            Engine.objects.Remove(go);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool isActive = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get { return GetComponent<Transform>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public bool active
        {
            get { return isActive; }
            set
            {
                if (value == isActive)
                {
                    return;
                }
                isActive = value;
                foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                {
                    behaviour.Activate(value);
                }
            }
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.SetActiveRecursively(state);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return AddComponent<T>(null);
        }

        // Host side: the fields are set before Awake and OnEnable, as a scene that loads sets them.
        public T AddComponent<T>(Action<T> fields) where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (fields != null)
            {
                fields(component);
            }
            if (isActive && component is MonoBehaviour)
            {
                (component as MonoBehaviour).Activate(true);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Components on this object and its descendants, active objects only.
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            IEnumerable<T> own = isActive ? components.OfType<T>() : Enumerable.Empty<T>();
            return own.Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public void BroadcastMessage(string methodName)
        {
            if (isActive)
            {
                Send(methodName, null);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.BroadcastMessage(methodName);
            }
        }

        internal void Send(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                behaviour.Call(methodName, value);
            }
        }

        // The first active object of that name, at any depth.
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(go => go.active && go.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } }
        public Transform transform { get { return gameObject.transform; } }
        public Animation animation { get { return gameObject.animation; } }
        public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
        public ParticleSystem particleSystem { get { return gameObject.GetComponent<ParticleSystem>(); } }

        /// <summary>
        /// In this stub a method that no behaviour defines is skipped silently, while Unity's
        /// SendMessage logs an error when there is no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            gameObject.Send(methodName, value);
        }
    }

    public class MonoBehaviour : Component
    {
        private bool awake;
        internal bool started;

        internal void Activate(bool state)
        {
            if (state && !awake)
            {
                awake = true;
                Call("Awake", null);
            }
            Call(state ? "OnEnable" : "OnDisable", null);
        }

        // Lifecycle and message methods are found by name, public or private.
        internal void Call(string methodName, object value)
        {
            System.Reflection.MethodInfo method = GetType().GetMethod(methodName,
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { value });
            }
        }

        /// <summary>
        /// Returns nothing here, unlike Unity, which returns a Coroutine.
        /// </summary>
        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            Engine.Resume(new Engine.Coroutine { owner = this, routine = routine });
        }
    }
}
