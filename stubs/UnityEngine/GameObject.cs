// Stand-in for UnityEngine.GameObject: active state, components, lookup by name and SendMessage.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public RectTransform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            Engine.all.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            // Unlike Unity, activating runs only Awake for scripts not yet awoken; OnEnable and
            // OnDisable are never called.
            Wake();
        }

        internal void Wake()
        {
            if (!activeInHierarchy)
                return;
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour behaviour && !behaviour.awoken)
                {
                    behaviour.awoken = true;
                    behaviour.Call("Awake");
                }
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Wake();
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Wake();
            return component;
        }

        public static GameObject Find(string name)
        {
            return Engine.all.Find(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>
        /// A message that no component takes is dropped silently, whereas Unity by default logs an
        /// error for a missing receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component is MonoBehaviour ? component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
                if (method != null)
                    method.Invoke(component, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
        }
    }
}
