// Stand-in for UnityEngine.Rect.
namespace UnityEngine
{
    public struct Rect
    {
        public float width, height;
    }
}
