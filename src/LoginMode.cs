/// <summary>
/// Login modes from None = 0 to FBLogin = 3, with Len = 4 equal to the count of members before it.
/// </summary>
public enum LoginMode
{
	None = 0,
	AccountLogin = 1,
	TrialLogin = 2,
	FBLogin = 3,
	Len = 4,
}
