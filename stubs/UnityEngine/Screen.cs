// Stand-in for UnityEngine.Screen: a portrait phone screen.
namespace UnityEngine
{
    public static class Screen
    {
        public const int width = 720;
        public const int height = 1280;
    }
}
