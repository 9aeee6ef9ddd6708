/// <summary>
/// Values 0 to 2 are explicit.
/// </summary>
public enum ItemType
{
	/// <summary>
	/// 遊戲項目
	/// </summary>
	GAME = 0,
	/// <summary>
	/// 玩家項目
	/// </summary>
	PLAYER = 1,
	/// <summary>
	/// 禮包
	/// </summary>
	BONUS = 2
}
