// The engine stand-in's own loop, in place of Unity's player: frames, touches, the screen as text and the reload of static state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> all = new List<GameObject>();
        internal static List<Object> destroys = new List<Object>();
        internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static List<Action> nextFrame = new List<Action>();
        static Vector3? tap;
        static readonly Dictionary<FieldInfo, object> initial = new Dictionary<FieldInfo, object>();

        public static void NextFrame(Action action)
        {
            nextFrame.Add(action);
        }

        public static void Tap(float x, float y)
        {
            tap = new Vector3(x, y, 0);
        }

        public static void Frame(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Action[] answers = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action answer in answers)
                answer();
            Input.down = tap.HasValue;
            Input.mousePosition = tap ?? Input.mousePosition;
            tap = null;

            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject obj in all.ToArray())
                if (obj.activeInHierarchy)
                    foreach (Component component in obj.components)
                        if (component is MonoBehaviour script && script.awoken)
                            scripts.Add(script);
            foreach (MonoBehaviour script in scripts)
                if (!script.started && script && script.gameObject.activeInHierarchy)
                {
                    script.started = true;
                    script.Call("Start");
                }
            foreach (MonoBehaviour script in scripts)
                if (script && script.gameObject.activeInHierarchy)
                    script.Call("Update");
            // Each MoveNext runs on the next frame whatever value was yielded, while Unity honours
            // timed waits. A routine whose object is inactive only pauses here, whereas Unity
            // stops it when the object is deactivated.
            foreach (var coroutine in coroutines.ToArray())
                if (coroutine.owner && coroutine.owner.gameObject.activeInHierarchy && !coroutine.routine.MoveNext())
                    coroutines.Remove(coroutine);

            foreach (Object obj in destroys.ToArray())
                if (obj is GameObject gameObject)
                {
                    gameObject.transform.SetParent(null);
                    Remove(gameObject);
                }
                else if (obj is Component component)
                {
                    component.gameObject.components.Remove(component);
                    component.destroyed = true;
                }
            destroys.Clear();
        }

        static void Remove(GameObject obj)
        {
            obj.destroyed = true;
            all.Remove(obj);
            foreach (Component component in obj.components)
                component.destroyed = true;
            foreach (Transform child in obj.transform.children)
                Remove(child.gameObject);
        }

        public static string Render()
        {
            StringBuilder screen = new StringBuilder();
            foreach (GameObject obj in all)
                if (obj.transform.parent == null)
                    Render(obj, "", screen);
            return screen.ToString();
        }

        static void Render(GameObject obj, string indent, StringBuilder screen)
        {
            if (!obj.active)
                return;
            screen.Append(indent).Append(obj.name);
            Text text = obj.GetComponent<Text>();
            if (text != null && text.text != "")
                screen.Append(" \"").Append(text.text).Append('"');
            Image image = obj.GetComponent<Image>();
            SpriteRenderer renderer = obj.GetComponent<SpriteRenderer>();
            Sprite sprite = image != null ? image.sprite : renderer?.sprite;
            if (sprite != null)
                screen.Append(" [").Append(sprite.name).Append(']');
            if (image != null && image.fillAmount < 1f)
                screen.AppendFormat(" fill {0:0.##}", image.fillAmount);
            float alpha = image != null ? image.color.a : renderer != null ? renderer.color.a : 1f;
            if (alpha < 1f)
                screen.AppendFormat(" alpha {0:0.##}", alpha);
            if (obj.transform.position != Vector3.zero)
                screen.Append(" at ").Append(obj.transform.position);
            screen.AppendLine();
            foreach (Transform child in obj.transform.children)
                Render(child.gameObject, indent + "  ", screen);
        }

        // Sets every static field back to the value it first had, with new empty collections: a fresh start, as Unity's
        // reload of scripts gives.
        public static void Reset(params Assembly[] assemblies)
        {
            List<Assembly> reloaded = new List<Assembly>(assemblies) { typeof(Engine).Assembly };
            foreach (Assembly assembly in reloaded)
                foreach (Type type in assembly.GetTypes())
                    if (!type.ContainsGenericParameters)
                        foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                            if (!field.IsLiteral && !field.IsInitOnly)
                            {
                                if (!initial.ContainsKey(field))
                                    initial[field] = field.GetValue(null);
                                object value = initial[field];
                                // Unity's reload reruns initializers. Here, a collection that
                                // started with items comes back empty, and any other non-string
                                // reference gets a new object from its parameterless constructor.
                                field.SetValue(null, value == null || value is string || value.GetType().IsValueType
                                    ? value : Activator.CreateInstance(value.GetType()));
                            }
        }
    }
}
