/// <summary>
/// Five deposit modes with explicit values 0 to 4, so reordering keeps each number.
/// </summary>
public enum DepositMode {

	FormalStore = 0,
	OfficalWeb = 1,
	NORMAL = 2,
	Login = 3,
	WeldenixWeb = 4,

}
