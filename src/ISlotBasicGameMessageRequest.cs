/// <summary>
/// Setter-only contract for a request's seat id and hall type strings.
/// </summary>
public interface ISlotBasicGameMessageRequest
{
    void setSeatId(string seatId);
    void setHalltype(string hallType);
}
