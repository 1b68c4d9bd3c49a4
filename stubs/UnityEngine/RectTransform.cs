// Stand-in for UnityEngine.RectTransform: every object's transform here.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
    }
}
