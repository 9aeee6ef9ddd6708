public partial class ItemBoxEntry
{
	/// <summary>
	/// Binds the entry to the item at index in mShowList, then refreshes its state and info.
	/// </summary>
	private void SetItemEntryData(int index)
	{
		m_SimpleItemData = mShowList[index];
		SetDisable(true);
		SetEntryInfo(true);
	}
}
