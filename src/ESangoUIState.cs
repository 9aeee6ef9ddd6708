/// <summary>
/// UI states numbered implicitly from _None = 0 to _StageEnd_2 = 10, so inserting a member shifts
/// the later values.
/// </summary>
public enum ESangoUIState
{
    _None,

    _StageReady_1,
    _StageReady_2,

    _Playing,

    _PlayingShowPhase1,
    _PlayingShowPhase2,
    _PlayingShowPhase3,


    _EndReady,
    _ShowResult,

    _StageEnd_1,
    _StageEnd_2
}
