/*
 * Table settings: identity, trial and gm flags, a bet cap for each area, the player cap, the
 * minimum bet in one part and five chip values.
 */
using Loxodon.Log;

public class BacrTableSettingInfo
{
    public string tableId;
    public bool trial;
    public bool gm;
    public int maxPlayerBetMoney;
    public int maxBankerBetMoney;
    public int maxTieBetMoney;
    public int maxPlayerPairBetMoney;
    public int maxBankerPairBetMoney;
    public int maxPlayer;
    public int minimizeBetValueInOnePart;
    public int coin1Value;
    public int coin2Value;
    public int coin3Value;
    public int coin4Value;
    public int coin5Value;
}
