/// <summary>
/// 大象小裴貝
/// Big Silly Baby
/// </summary>
public enum LNSN_SMB 
{
	/// <summary>
	/// Values are explicit from 0 to 11, NONE being 0.
	/// </summary>
	NONE		= 0,
	WILD		= 1,
	SA			= 2,
	SB			= 3,
	SC			= 4,
	A			= 5,
	K 			= 6,
	Q 			= 7,
	J 			= 8,
	C10			= 9,
	C9			= 10,
	BONUS		= 11,
}
