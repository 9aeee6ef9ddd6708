/// <summary>
/// Public fields for one game log row: machine, player, game, round, time, bets, scores, balances,
/// jackpot and gain, with most amounts as strings and the jackpot as a long.
/// </summary>
public class GameLogInfo
{
	public int machineId;

	public string playerGUID;

	public string playerName;

	public string gameName;

	public string roundNumber;

	public long time;

	public string bet;

	public string luckyBet;

	public string score;

	public string luckyScore;

	public string lastplayerMoney;

	public string lastplayerluckyMoney;

	public long jackpot;

	public string gain;
}
