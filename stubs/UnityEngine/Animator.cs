// Stand-in for UnityEngine.Animator: holds its controller; nothing animates.
namespace UnityEngine
{
    public class Animator : Component
    {
        public RuntimeAnimatorController runtimeAnimatorController;
    }
}
