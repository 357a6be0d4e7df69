// Stand-ins for UnityEngine.EventSystems (Unity is not available here): the pointer handler interfaces and the event
// data; the host or a test delivers pointer events.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public int pointerId { get; set; }
    }
}
