/// <summary>
/// Holds an allowed flag and a start run count for banner, interstitial and rewarded ads; by
/// default only banners are off.
/// </summary>
public class AdParameters
{
    public bool BannerAllowed;

    public int BannerStartRunCount;

    public bool InterstitialAllowed;

    public int InterstitialStartRunCount;

    public bool RewardedAllowed;

    public int RewardedStartRunCount;

    public AdParameters()
    {
        BannerAllowed = false;
        InterstitialAllowed = true;
        RewardedAllowed = true;

    }
}
