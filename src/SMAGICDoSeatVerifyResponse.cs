/// <summary>
/// Extends the slot seat verify response with a single wheel position value.
/// </summary>
public class SMAGICDoSeatVerifyResponse : SlotGameDoSeatVerifyResponse
{
    private int wheelPos;
    public int getWheelPos()
    {
        return wheelPos;
    }

    public void setWheelPos(int wheelPos)
    {
        this.wheelPos = wheelPos;
    }
}
