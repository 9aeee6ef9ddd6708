/// <summary>
/// Names a bonus pack to open by a byte packType and an itemSn string, both stored as given.
/// </summary>
public class CBonusPackOpenRequest
{
	private byte packType;
	private string itemSn;

    public byte getPackType()
    {
        return packType;
    }

    public void setPackType(byte packType)
    {
        this.packType = packType;
    }

    public string getItemSn()
    {
        return itemSn;
    }

    public void setItemSn(string itemSn)
    {
        this.itemSn = itemSn;
    }
}
