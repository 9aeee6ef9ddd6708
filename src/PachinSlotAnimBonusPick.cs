/*
 * Sets the bonus-pick opening cue unless the global spine name is "999", then picks a right-stop
 * cue from m_RandomType.
 */
using UnityEngine;

public class PachinSlotAnimBonusPick : PachinSlotAnimBase
{
    public override void SetAnimData(int currentShow, int nowScene, int nextScene)
    {
        if( GlobalManager.m_NowSpineName != "999" )
        {
            m_AfterSpin = 1;
        }

        // m_RandomType, set by the caller before this runs, selects the right-stop cue. Any value
        // other than 0, 1 or 2 leaves m_AfterStop3 unchanged.
        if (m_RandomType == 0)                      //<<左停遷文
        {
            m_AfterStop3 = 798;
        }
        else if (m_RandomType == 1)                 //<<中停遷文，刪除緊要等待
        {
            m_AfterStop3 = 799;
        }
        else if (m_RandomType == 2)                 //<<右停遷文，刪除緊要等待
        {
            m_AfterStop3 = 751;
        }
    }
}
