// Stand-in for UnityEngine.Events.UnityEvent: listeners wired by the scene.
namespace UnityEngine.Events
{
    public class UnityEvent
    {
        UnityAction listeners;

        public void AddListener(UnityAction call) { listeners += call; }
        public void Invoke() { listeners?.Invoke(); }
    }
}
