// Stand-in for UnityEngine.Vector2; its arithmetic goes through Vector3.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude { get { return ((Vector3)this).magnitude; } }
        public Vector2 normalized { get { return ((Vector3)this).normalized; } }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return (Vector3)a + (Vector3)b; }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return (Vector3)a - (Vector3)b; }
        public static Vector2 operator *(Vector2 a, float d) { return (Vector3)a * d; }
        public static Vector2 operator /(Vector2 a, float d) { return (Vector3)a / d; }
        public override string ToString() { return ((Vector3)this).ToString(); }
    }
}
