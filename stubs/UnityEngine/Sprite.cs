// Stand-in for UnityEngine.Sprite: a blank placeholder image.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
