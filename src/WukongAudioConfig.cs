/// <summary>
/// Wukong sound ids in the audio table.
/// </summary>
public static class WukongAudioConfig
{
    /// <summary>
    /// Effect ids sit in the 2301xx range, apart from the 2302xx music ids.
    /// </summary>
    public static class SfxLibs
    {
        public const int Button = 230101;
        public const int Collect = 230102;
        public const int Magic = 230103;
    }

    /// <summary>
    /// MainGame is the one id here that WukongGameMain passes to BGM_Change, both on enable and
    /// after free games.
    /// </summary>
    public static class BgmLibs
    {
        public const int MainGame = 230201;
        public const int FreeGame_AliCard = 230202;
        public const int FreeGame_SpirDeer = 230203;
        public const int FreeGame_BettleKing = 230204;
        public const int FreeGame_BettlePrincess = 230205;
        public const int FreeGame_TangSanZang = 230206;
    }
}
