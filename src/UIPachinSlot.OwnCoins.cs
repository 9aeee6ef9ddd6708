public partial class UIPachinSlot
{
	/// <summary>
	/// The player's coins: the local model's own balance, else the wallet.
	/// </summary>
	public int GetOwnCoins()
	{
		return m_GameControl.m_IsLocalModel ? m_LocalOwnValue : (int)User.instance.userData.Money;
	}
}
