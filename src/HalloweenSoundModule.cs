/*
 * Inspector fields that choose which music and effect sounds the Halloween screen plays. Each
 * value is only a default that the prefab can override. Several cues share one sound: the record
 * and introduction buttons both use the generic button sound. The JPVp, JPWi, JPSc and JPZb sets
 * also share their slot and slot-dis sounds and differ only in their TV cue.
 */
using UnityEngine;

/// <summary>
/// Sound cues of the old Halloween screen, set on its prefab; the defaults are the Halloween band (30000) of EffectSound.
/// </summary>
public class HalloweenSoundModule : MonoBehaviour
{
    /// <summary>
    /// Background music is a BGM value, unlike every other field here, which is an EffectSound.
    /// </summary>
    public BGM BackgroundSound = BGM.BGM_Halloween;
    public EffectSound SlotSound = EffectSound.Play_event_run;
    /// <summary>
    /// HalloweenSlot plays this each time a cell lands, so StopRollAll plays it once per rolling
    /// cell in the same frame.
    /// </summary>
    public EffectSound SlotStop = EffectSound.Play_event_Stop02;
    public EffectSound PressStart = EffectSound.Play_event_BtnSpin;
    public EffectSound PressStop = EffectSound.Play_event_BtnStop;
    public EffectSound PressScore = EffectSound.Play_event_BtnGetCredit;
    public EffectSound PressBet = EffectSound.Play_event_BtnBet;
    public EffectSound PressBetMax = EffectSound.Play_event_BtnMaxBet;
    public EffectSound PressRecord = EffectSound.Play_event_BtnOther;
    public EffectSound PressIntroduction = EffectSound.Play_event_BtnOther;
    public EffectSound PressAutoPlay = EffectSound.Play_event_BtnAuto;
    public EffectSound Score = EffectSound.Play_event_GetCredit;
    public EffectSound Overall = EffectSound.Play_event_ShowAll;
    public EffectSound SingleLineLink = EffectSound.Play_event_ShowLine;
    public EffectSound DoubleLightOn = EffectSound.Play_event_DoubleLight;
    public EffectSound FrameSparkle = EffectSound.Play_event_ShowAllEffect;
    public EffectSound FlashScore = EffectSound.Play_event_WinRunCredit;
    public EffectSound FlashScoreStop = EffectSound.Play_event_TotalGetCredit;
    public EffectSound BigWinStart = EffectSound.Play_event_WinStart;
    public EffectSound BigWinSwitch = EffectSound.Play_event_WinJumpOut;
    public EffectSound JPSoundBackground = EffectSound.Play_event_JPBackground;
    public EffectSound JPVpSlot = EffectSound.Play_event_Run03;
    public EffectSound JPVpSlotDis = EffectSound.Play_event_StopRunAll;
    /// <summary>
    /// Only this TV cue sets the JPVp group apart; the JPWi, JPSc and JPZb groups below follow the
    /// same three-field pattern.
    /// </summary>
    public EffectSound JPVpTV = EffectSound.Play_event_JPRed;
    public EffectSound JPWiSlot = EffectSound.Play_event_Run03;
    public EffectSound JPWiSlotDis = EffectSound.Play_event_StopRunAll;
    public EffectSound JPWiTV = EffectSound.Play_event_JPBlue;
    public EffectSound JPScSlot = EffectSound.Play_event_Run03;
    public EffectSound JPScSlotDis = EffectSound.Play_event_StopRunAll;
    public EffectSound JPScTV = EffectSound.Play_event_JPOrange;
    public EffectSound JPZbSlot = EffectSound.Play_event_Run03;
    public EffectSound JPZbSlotDis = EffectSound.Play_event_StopRunAll;
    public EffectSound JPZbTV = EffectSound.Play_event_JPGreen;
}
