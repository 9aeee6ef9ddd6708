using System.Collections.Generic;
/// <summary>
/// Seat verify reply. QuanotraUI.showUI reads the remaining cards, the draw count and the hall records
/// from it.
/// </summary>
public class SQuanotraDoSeatVerifyResponse : SlotGameDoSeatVerifyResponse
{
    //跑馬燈：得獎紀錄
    private List<MarqueeTextContainer> hallRecords;

    //台面上剩餘的牌
    private List<QuanotraDrawResult> restOfItems;

    //台面上一桌牌的數量
    private int drawCount;

    public List<QuanotraDrawResult> getRestOfItems()
    {
        return restOfItems;
    }

    public List<MarqueeTextContainer> getHallRecords()
    {
        return hallRecords;
    }

    public void setRestOfItems(List<QuanotraDrawResult> restOfItems)
    {
        this.restOfItems = restOfItems;
    }

    public int getDrawCount()
    {
        return drawCount;
    }

    public void setDrawCount(int drawCount)
    {
        this.drawCount = drawCount;
    }
}
