using System.Collections.Generic;

/// <summary>
/// Seat verify reply adding wheel bet money and a bet count.
/// </summary>
public class SHUNTERDoSeatVerifyResponse : SlotGameDoSeatVerifyResponse, HunterGameMain.ISeatResponse, ISlot.IGetUnfull, ISlot.IGetRessultQueue, ISlot.IGetBetCount, ISlot.IGetWheelBetMoney
{
	private List<int> wheelBetMoney;

	private int betCount;

	public List<int> getWheelBetMoney()
	{
		return wheelBetMoney;
	}

	public void setWheelBetMoney(List<int> wheelBetMoney)
	{
		this.wheelBetMoney = wheelBetMoney;
	}

	public int getBetCount()
	{
		return betCount;
	}

	public void setBetCount(int betCount)
	{
		this.betCount = betCount;
	}

	/// <summary>
	/// Builds a new queue from the base symbol list, so dequeuing does not shrink it; symbol must
	/// be set, as Queue rejects a null source.
	/// </summary>
	Queue<int> ISlot.IGetRessultQueue.GetResult()
	{
		return new Queue<int>(getSymbol());
	}
}
