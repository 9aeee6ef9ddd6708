/// <summary>
/// Old takes 0, which is also the default of an unset field.
/// </summary>
public enum GameRelease {
	Old = 0, 
	FORMAL = 1,		//服的
	FORMAL_QA = 2,	//審核的
}
