// Stand-in for UnityEngine.Input: the touch that Engine.Tap gives to one frame.
namespace UnityEngine
{
    public static class Input
    {
        internal static bool down;
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button)
        {
            return down && button == 0;
        }
    }
}
