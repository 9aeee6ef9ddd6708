/*
 * Character profile and daily stats; cash is a long, while goldCoin, todayBet, todayScore and
 * luckyCoin arrive as strings.
 */
using System.Collections.Generic;

public class CharacterInfoResponse {
	public string facePhoto;
	public int level;
	public string name;
    public long cash;
    public string goldCoin;
    public string todayBet;
    public string todayScore;
    public List<GameLogInfo> gameInfoLog;
    public string luckyCoin;
    public byte playerIdentityType;
    public int uploadFacePhotoCost;
    public string facePhotoDomain;
    public int errorCode;
}
