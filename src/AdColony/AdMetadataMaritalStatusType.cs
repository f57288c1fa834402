/*
 * Marital status values for ad metadata, where zero is the unknown case.
 */
namespace AdColony {

public enum AdMetadataMaritalStatusType {
	Unknown = 0,
	Single = 1,
	Married = 2,
}
}
