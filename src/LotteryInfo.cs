/// <summary>
/// Lottery state shown by LotteryUI: today's bet total that counts toward tickets.
/// </summary>
public class LotteryInfo
{
    public decimal setPlayerBetNum;
}
