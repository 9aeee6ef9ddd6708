using System.Collections.Generic;

/// <summary>
/// Lottery data: the winner lines for the lobby, the award list of the last win notice, the winning
/// items, and the player's ticket count.
/// </summary>
public class LotteryController
{
    public static LotteryController Instance;
    public static List<LotteryAwardContent> lotteryAwardContentlList;
    public static List<string> winList = new List<string>();

    private readonly List<LotteryItemContent> m_LotteryMoneyList = new List<LotteryItemContent>();

    public static void AddList(string str)
    {
        winList.Add(str);
    }

    public void UpdatelotteryMoneyList(LotteryItemContent item)
    {
        m_LotteryMoneyList.Add(item);
    }

    public void GET_LOTTERY_PLAYER()
    {
        MessageHandler.instance.send(MessageTypeID.C_ZONE_GET_LOTTERY_PLAYER, MessageTypeID.S_ZONE_GET_LOTTERY_PLAYER, null, (object obj) =>
        {
            SLotteryPlayerDetailsResponse res = obj as SLotteryPlayerDetailsResponse;
            if (res != null && MessageErrorCodeManager.instance.CheckReturnSucess(res.errorCode.ToString()))
            {
                User.instance.userData.LotteryCount = res.currentLotteryNumberList != null ? res.currentLotteryNumberList.Count : 0;
            }
        });
    }
}
