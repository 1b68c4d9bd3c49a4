// Stand-in for UnityEngine.SpriteRenderer: what it would draw.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}
