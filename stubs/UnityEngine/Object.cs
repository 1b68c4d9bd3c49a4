// Stand-in for UnityEngine.Object: names, copies and deferred destroys of scene objects.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object obj)
        {
            return obj != null && !obj.destroyed;
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = Copy(original, parent);
            copy.name = original.name + "(Clone)";
            copy.Wake();
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name);
            copy.active = original.active;
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            foreach (Component component in original.components)
            {
                if (component is Transform)
                    continue;
                // This is a shallow copy: fields that point into the original hierarchy still
                // point there, whereas Unity's Instantiate remaps them to the copy's own objects.
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                    behaviour.awoken = behaviour.started = false;
                copy.components.Add(clone);
            }
            List<Transform> children = new List<Transform>(original.transform.children);
            copy.transform.SetParent(parent);
            foreach (Transform child in children)
                Copy(child.gameObject, copy.transform);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            Engine.destroys.Add(obj);
        }
    }
}
