// Stand-in for UnityEngine.WaitForEndOfFrame: a coroutine resumes on the next frame.
namespace UnityEngine
{
    public class WaitForEndOfFrame
    {
    }
}
