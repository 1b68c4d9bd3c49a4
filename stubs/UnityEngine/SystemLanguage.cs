// Stand-in for UnityEngine.SystemLanguage.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese,
        English
    }
}
