// Stand-in for UnityEngine.TooltipAttribute: editor help text.
namespace UnityEngine
{
    public class TooltipAttribute : System.Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}
