/*
 * Kinds of ad zone: interstitial, banner and native, numbered 0 to 2.
 */
namespace AdColony {
public enum AdZoneType {
	AdColonyZoneTypeInterstitial = 0,
	AdColonyZoneTypeBanner = 1,
	AdColonyZoneTypeNative = 2
}
}
