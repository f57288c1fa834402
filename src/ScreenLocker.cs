using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lock turns on a blocker over the screen; Darken dims it.
/// </summary>
public class ScreenLocker : MonoBehaviour
{
    [SerializeField]
    private GameObject blocker;
    [SerializeField]
    private Image image;
    [SerializeField]
    private Color darkColor = new Color(0f, 0f, 0f, 0.85f);

    public void Initialize()
    {
        Lock = false;
        Darken = false;
    }

    public bool Lock
    {
        set { blocker.SetActive(value); }
    }

    public bool Darken
    {
        set { image.color = value ? darkColor : Color.clear; }
    }
}
