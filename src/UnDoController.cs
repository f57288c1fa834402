/*
 * Reports whether the undo panel is open by its own active flag.
 */
using UnityEngine;

public class UnDoController : GenericSingletonMonoBehaviour<UnDoController>
{
    [SerializeField]
    private GameObject unDoPanel;

    public bool IsPanelOpen
    {
        get { return unDoPanel.activeSelf; }
    }
}
