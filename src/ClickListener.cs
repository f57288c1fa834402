/*
 * Turns pointer clicks received through the EventSystem into an OnClick event carrying the click
 * data, and does nothing when nobody has subscribed.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickListener : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
	public ButtonType buttontype;

	public event Action<PointerEventData> OnClick;

	void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
	{
		if (this.OnClick != null)
		{
			this.OnClick(eventData);
		}
	}
}
