// Stand-in for UnityEngine.RequireComponent: the scene adds the named component.
namespace UnityEngine
{
    public class RequireComponent : System.Attribute
    {
        public RequireComponent(System.Type type) { }
    }
}
