/*
 * Gender values for ad metadata, where zero stands for unknown.
 */
namespace AdColony {
public enum AdMetadataGenderType {

	Unknown = 0,
	Male = 1,
	Female = 2
}

}
