/*
 * Carries the stage a change comes from and an optional Value request, NONE by default, into the
 * next stage's init.
 */
using UnityEngine;

public class ChangeStageParamater
{
    public enum Value
    {
        NONE = 0,
        OPEN_PVEUI = 1,
        OPEN_ENHANCE,
        OPEN_MAILSYSTEM,
        OPEN_SHOPSAVE,
        OPEN_LOADINGUI
    }

    public ChangeStageParamater(StageType sourceStage, Value value = ChangeStageParamater.Value.NONE)
    {
        this.sourceStage = sourceStage;
        this.value = value;
    }

    public StageType sourceStage;
    public Value value;
}
