// Stand-in for UnityEngine.RuntimeAnimatorController: a blank placeholder animation.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }
}
