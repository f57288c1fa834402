/*
 * Screen orientations an ad may use: portrait, landscape or all, numbered 0 to 2.
 */
namespace AdColony {
public enum AdOrientationType {
	AdColonyOrientationPortrait = 0,
	AdColonyOrientationLandscape = 1,
	AdColonyOrientationAll = 2
}
}
