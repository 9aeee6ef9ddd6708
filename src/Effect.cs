/// <summary>
/// Holmes sound ids in the audio table.
/// </summary>
public enum Effect
{
    holmes_hendle = 180101,
    holmes_BonusSymbol,
    holmes_turntableRotation,
    holmes_rouletteGets,
    holmes_rouletteShowText,
    holmes_rouletteSpinTextAppears,
    holmes_SpinResult,
    holmes_SettlementShow,
    holmes_BonusSpinTiming,
    holmes_sign,
    holmes_freeSpinEnter,
    holmes_roundToZero,
    holmes_Pickhistobonus,
    holmes_LineEffect,
    holmes_LinePropsEffect
}
