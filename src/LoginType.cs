/// <summary>
/// Login types with explicit values 0 to 3.
/// </summary>
public enum LoginType
{
	acc = 0, 
	third = 1,
	open_id = 2,
	trailRegister = 3,
}
