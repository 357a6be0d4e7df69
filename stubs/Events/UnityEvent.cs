// Stand-in for UnityEngine.Events.UnityEvent (Unity is not available here): an event with no listeners set in an inspector.
namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        public int GetPersistentEventCount()
        {
            return 0;
        }
    }

    [System.Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void Invoke()
        {
        }
    }
}
