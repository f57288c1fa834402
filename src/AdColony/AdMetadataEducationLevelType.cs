/*
 * Education levels for ad metadata, numbered 0 to 7, with zero meaning unknown.
 */
namespace AdColony {
public enum AdMetadataEducationLevelType {
	Unknown = 0,
	GradeSchool = 1,
	SomeHighSchool = 2,
	HighSchool = 3,
	SomeCollege = 4,
	AssociateDegree = 5,
	BachelorDegree = 6,
	GraduateDegree = 7,

}

}
