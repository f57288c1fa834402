/*
 * Scene singleton over the booster info panels. HasOpenPanel reports whether any panel is active
 * itself, and CloseAllPanels deactivates them all.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoosterPanelManager : GenericSingletonMonoBehaviour<BoosterPanelManager>
{
    [SerializeField]
    private List<GameObject> panels;

    public bool HasOpenPanel
    {
        get { return panels.Exists(panel => panel.activeSelf); }
    }

    public void CloseAllPanels()
    {
        foreach (GameObject panel in panels)
        {
            panel.SetActive(false);
        }
    }
}
