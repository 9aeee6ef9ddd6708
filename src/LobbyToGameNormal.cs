/// <summary>
/// A game entered through its seat list.
/// </summary>
public class LobbyToGameNormal : LobbyToGame
{
    public SeatListData seatListData;

    /// <summary>
    /// Stamps the current game name onto seatListData before handing it out, so each caller gets
    /// the game now chosen.
    /// </summary>
    public SeatListData GetSeatListData()
    {
        seatListData.gameName = User.instance.GameName;
        return seatListData;
    }

    public override void In()
    {
        UIManager.instance.GetUI<SeatListUI>().Show(GetSeatListData(), false);
    }

    /// <summary>
    /// Sits straight down at the given seat; hall is not used here.
    /// </summary>
    public override void In(string seatId, int hall)
    {
        GetSeatListData().DoSeat(seatId, false);
    }
}
