using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A popup with a header, a text and optional elements. Its Yes and No ClickListeners, and a click
/// on the overlay while it shows (a No), are reported through OnButtonPressed.
/// </summary>
public class InfoPanel : MonoBehaviour
{
    [SerializeField]
    private Text header;
    [SerializeField]
    private Text body;
    [SerializeField]
    private List<InfoPanelElements> elements;

    public event Action<bool> OnButtonPressed;

    public void Initialize()
    {
        foreach (ClickListener listener in GetComponentsInChildren<ClickListener>(true))
        {
            listener.OnClick += delegate
            {
                ButtonPressed(listener.buttontype == ButtonType.Yes);
            };
        }
    }

    /// <summary>
    /// Shows the panel at position with the localized texts of headerKey and textKey and, of its
    /// elements, only those whose type is in types; or hides it.
    /// </summary>
    public void SafePopWithParameters(bool show, string headerKey, string textKey, Vector2 position, List<InfoPanelType> types = null)
    {
        gameObject.SetActive(show);
        GenericSingletonMonoBehaviour<OverlayManager>.Instance.OnOverlayClicked -= OverlayClicked;
        if (show)
        {
            header.text = new DynamicLocalizedText(headerKey).Text;
            body.text = new DynamicLocalizedText(textKey).Text;
            GetComponent<RectTransform>().anchoredPosition = position;
            foreach (InfoPanelElements element in elements)
            {
                element.go.SetActive(types != null && types.Contains(element.Type));
            }
            GenericSingletonMonoBehaviour<OverlayManager>.Instance.OnOverlayClicked += OverlayClicked;
        }
    }

    private void OverlayClicked()
    {
        ButtonPressed(false);
    }

    private void ButtonPressed(bool value)
    {
        if (OnButtonPressed != null)
        {
            OnButtonPressed(value);
        }
    }
}
