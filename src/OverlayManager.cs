using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A full-screen overlay under the popups: it darkens the game behind them and, while ClickEnabled,
/// reports clicks on it through OnOverlayClicked.
/// </summary>
public class OverlayManager : GenericSingletonMonoBehaviour<OverlayManager>, IPointerClickHandler
{
    [SerializeField]
    private Image overlay;

    private float darkAmount;

    public event Action OnOverlayClicked;

    public float DarkAmount
    {
        set { darkAmount = value; }
    }

    public bool DarkeningEnabled
    {
        set
        {
            Color color = overlay.color;
            color.a = value ? darkAmount : 0f;
            overlay.color = color;
        }
    }

    public bool ClickEnabled { get; set; }

    /// <summary>
    /// Back acts as a click on the overlay.
    /// </summary>
    public void OnBackPressed()
    {
        if (ClickEnabled && OnOverlayClicked != null)
        {
            OnOverlayClicked();
        }
    }

    void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
    {
        OnBackPressed();
    }
}
