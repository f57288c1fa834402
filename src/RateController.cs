/*
 * Reports whether the rate panel is open and closes it on back.
 */
using UnityEngine;

public class RateController : GenericSingletonMonoBehaviour<RateController>
{
    [SerializeField]
    private GameObject ratePanel;

    public bool HasOpenPanel
    {
        // Reads the panel's own active flag, ignoring whether its parents are active.
        get { return ratePanel.activeSelf; }
    }

    /// <summary>
    /// Back closes the rate panel.
    /// </summary>
    public void OnBackButtonPressed()
    {
        ratePanel.SetActive(false);
    }
}
