/*
 * Holds the character list for an account, plus account flags, the last locked player GUID and a
 * device token.
 */
using System.Collections.Generic;

public class SAccountCharacterListResponse
{
    public List<CharacterSampleInfo> characters;
    public bool hasFirstRewardPlayer;
    public GUID lastLockPlayerGUID;
    public string deviceToken;
    public bool bankPassword;
}
