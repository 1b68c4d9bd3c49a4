// Stand-in for UnityEngine.Resources: the art is missing, so each load is a blank placeholder named after its path.
namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            return new T { name = path };
        }
    }
}
