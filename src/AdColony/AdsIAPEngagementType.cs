/*
 * Where an in-app purchase engagement shows in an ad: end card (0) or overlay (1).
 */
namespace AdColony {
public enum AdsIAPEngagementType {
	AdColonyIAPEngagementEndCard = 0,
	AdColonyIAPEngagementOverlay = 1
}
}
