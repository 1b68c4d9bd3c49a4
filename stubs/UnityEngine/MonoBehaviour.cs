// Stand-in for UnityEngine.MonoBehaviour: a script whose Awake, Start and Update the engine calls by name.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        internal void Call(string method)
        {
            for (System.Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                if (info != null)
                {
                    // A Start that returns IEnumerator never runs its body here; Unity runs it as
                    // a coroutine.
                    info.Invoke(this, null);
                    return;
                }
            }
        }

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.coroutines.Add((this, routine));
        }
    }
}
