// Stand-in for UnityEngine.Physics2D: the global gravity that the roles fall with.
namespace UnityEngine
{
    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }
}
