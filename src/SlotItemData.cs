/// <summary>
/// Serializable grid position; column and row are indexes into the slot grid.
/// </summary>
[System.Serializable]
public struct SlotItemData
{
    /// <summary>
    /// 第幾Column(直)
    /// </summary>
    public int column;

    /// <summary>
    /// 第幾Row(橫)
    /// </summary>
    public int row;
}
