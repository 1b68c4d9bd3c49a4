// Stand-in for UnityEngine.RectTransform: every object's transform here, with its rectangle.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Rect rect;
    }
}
