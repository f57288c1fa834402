// Stand-in for Unity's event system (UnityEngine.EventSystems): the handler interfaces the scripts name.
// The host delivers clicks (EngineHost.Click); drags are not delivered.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
    }

    public interface IDragHandler : IEventSystemHandler
    {
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
    }

    public class PointerEventData
    {
    }
}
