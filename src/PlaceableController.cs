/*
 * Pointer and drag handler for placeables that also reports which placeable type it controls.
 */
using UnityEngine.EventSystems;

public interface PlaceableController
    :IEventSystemHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler, IPointerUpHandler
{
    PlaceableType PlaceableType { get; }
}
