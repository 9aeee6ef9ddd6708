/// <summary>
/// Link modes with explicit values ALPHA = 1, BETA = 2 and FORMAL = 777.
/// </summary>
public enum LinkMode
{
	FORMAL = 777,
	BETA = 2,
	ALPHA = 1,
}
