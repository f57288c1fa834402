// Stand-in for the ad service: no ads here; it keeps and logs what the game asks for.
using System;
using UnityEngine;

public class AdController : GenericSingletonMonoBehaviour<AdController>
{
    /// <summary>
    /// Whether the game last asked for the banner to show.
    /// </summary>
    private bool bannerWanted;

    public void ShowBanner(bool show)
    {
        bannerWanted = show;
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
