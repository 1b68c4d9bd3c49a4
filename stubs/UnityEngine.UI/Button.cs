// Stand-in for UnityEngine.UI.Button: its image is the Image beside it.
namespace UnityEngine.UI
{
    public class Button : Component
    {
        public Image image { get { return GetComponent<Image>(); } }
    }
}
