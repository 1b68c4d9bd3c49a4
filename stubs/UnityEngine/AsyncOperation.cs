// Stand-in for UnityEngine.AsyncOperation: a scene load; there is nothing to load, so it is ready at once and switches when allowed.
namespace UnityEngine
{
    public class AsyncOperation
    {
        internal string scene;
        bool allow = true;

        public float progress { get { return 0.9f; } }

        public bool allowSceneActivation
        {
            get { return allow; }
            set
            {
                allow = value;
                if (value)
                    SceneManagement.SceneManager.Activate(scene);
            }
        }
    }
}
