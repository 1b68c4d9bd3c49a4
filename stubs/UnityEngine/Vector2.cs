// Stand-in for UnityEngine.Vector2; its maths goes through Vector3.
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
        /// <summary>
        /// Unity's Vector2 also declares +, - and ==.
        /// </summary>
        public static Vector2 operator *(Vector2 a, float d) { return (Vector3)a * d; }
    }
}
