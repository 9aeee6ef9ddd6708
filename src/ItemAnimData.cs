/// <summary>
/// A plain record of one item animation's inputs, set only through the constructor, where the value
/// defaults to 1 and both flags default to false.
/// </summary>
public class ItemAnimData
{
    public string ItemID;
    public string SourcePlayerName;
    public bool usecardplay;
    public int ItemValue;
    public bool IsSpinReward;

    public ItemAnimData(string sItemID, string sPlayer, bool usecardplayed = false, int itemValue = 1, bool spinReward = false)
    {
        this.ItemID = sItemID;
        this.SourcePlayerName = sPlayer;
        this.usecardplay = usecardplayed;
        this.ItemValue = itemValue;
        this.IsSpinReward = spinReward;
    }
}
