/// <summary>
/// Background music choices with explicit values 0 to 3, BGM_Stop being 3.
/// </summary>
public enum Halloween_BGM
{
	General = 0,
	BGM_Halloween_JPBackground = 1,
	Slot = 2,
	BGM_Stop = 3
}
