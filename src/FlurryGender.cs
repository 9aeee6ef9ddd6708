/// <summary>
/// Gender values with MALE fixed at 0 and FEMALE at 1.
/// </summary>
public enum FlurryGender
{
	MALE = 0,
	FEMALE = 1,
}
