/*
 * Announcement payload holding either a string table id with its useStringTable flag or literal
 * words, along with name, game and hall info, an item, score text, and game and medal ids. Every
 * field is public, so each get/set pair reads and writes the same storage as direct field access,
 * and nothing here checks or combines the fields.
 */
using System;

[Serializable]
public class ChannelAnnouncementInfo
{
	public int stringTableId;
	public bool useStringTable;
	public string words;
	public string name;
	public string gameType;
	public int hallType;
	public SSimpleItem simpleItem;
	public string score;
	public int gameId;
	public int medalId;	

	public int getstringTableId() {
		return this.stringTableId;
	}
	
	public void setStringTableId(int stringTableId) {
		this.stringTableId = stringTableId;
	}
	
	public string getName() {
		return this.name;
	}
	
	public void setName(string name) {
		this.name = name;
	}	
	
	public SSimpleItem getSimpleItem() {
		return this.simpleItem;
	}
	
	public void setSimpleItem(SSimpleItem simpleItem) {
		this.simpleItem = simpleItem;
	}
	
	/// <summary>
	/// Only reports the flag; this class never chooses between stringTableId and words.
	/// </summary>
	public bool isUseStringTable() {
		return this.useStringTable;
	}
	
	public void setUseStringTable(bool useStringTable) {
		this.useStringTable = useStringTable;
	}
	
	public string getWords() {
		return this.words;
	}
	
	public void setWords(string words) {
		this.words = words;
	}

	public string getGameType() {
		return this.gameType;
	}
	
	public void setGameType(string gameType) {
		this.gameType = gameType;
	}
	
	public int getHallType() {
		return this.hallType;
	}
	
	public void setHallType(int hallType) {
		this.hallType = hallType;
	}

	#region CoinShow108 Income
	/// <summary>
	/// score is held as text, not as a number.
	/// </summary>
	public string getScore() {
		return this.score;
	}

	public void setScore(string score) {
		this.score = score;
	}

	public int getGameId() {
		return gameId;
	}

	public void setGameId(int gameId) {
		this.gameId = gameId;
	}

    public int getMedalId()
    {
        return medalId;
    }

    public void setMedalId(int medalId)
    {
        this.medalId = medalId;
    }
	#endregion
}
