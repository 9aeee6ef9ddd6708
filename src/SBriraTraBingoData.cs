using System;
using System.Collections.Generic;

/// <summary>
/// One BriraTra bingo record: who won, when, the bonus as a string, the seat and the main game
/// screen.
/// </summary>
public class SBriraTraBingoData
{
	private int briratraID;
	
	private long bingoTime;
	
	private String playerName;
	
	private String bonusMoney;
	
	private String seatID;
	
	private List<int> mainGameScreen;

	public SBriraTraBingoData ()
	{
	}

	/// <summary>
	/// Takes briratraID from the argument, not from data. The mainGameScreen list is shared with
	/// data, not copied. Throws if data is null.
	/// </summary>
	public void setByData (int briratraID, SBriraTraBingoData data)
	{
		this.briratraID = briratraID;
		this.bingoTime = data.getBingoTime ();
		this.playerName = data.getPlayerName ();
		this.bonusMoney = data.getBonusMoney ();
		this.seatID = data.getSeatID ();
		this.mainGameScreen = data.getMainGameScreen ();
	}

	public int getBriratraID ()
	{
		return briratraID;
	}

	public void setBriratraID (int briratraID)
	{
		this.briratraID = briratraID;
	}

	public long getBingoTime ()
	{
		return bingoTime;
	}

	public void setBingoTime (long bingoTime)
	{
		this.bingoTime = bingoTime;
	}

	public String getPlayerName ()
	{
		return playerName;
	}

	public void setPlayerName (String playerName)
	{
		this.playerName = playerName;
	}

	public String getBonusMoney ()
	{
		return bonusMoney;
	}

	public void setBonusMoney (String bonusMoney)
	{
		this.bonusMoney = bonusMoney;
	}

	public String getSeatID ()
	{
		return seatID;
	}

	public void setSeatID (String seatID)
	{
		this.seatID = seatID;
	}

	public List<int> getMainGameScreen ()
	{
		return mainGameScreen;
	}

	public void setMainGameScreen (List<int> mainGameScreen)
	{
		this.mainGameScreen = mainGameScreen;
	}


}
