// Stand-in for the ad service: no ads here; it logs what the game asks for.
using System;
using UnityEngine;

public class AdController : GenericSingletonMonoBehaviour<AdController>
{
    public void ShowBanner(bool show)
    {
        Debug.Log("AdController.ShowBanner(" + show + ")");
    }

    /// <summary>
    /// There is no ad to show, so the game goes on at once.
    /// </summary>
    public void ShowInterstitial(Action onClosed)
    {
        Debug.Log("AdController.ShowInterstitial: no ad to show here");
        if (onClosed != null)
        {
            onClosed();
        }
    }
}
