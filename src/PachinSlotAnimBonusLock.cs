/*
 * In bonus lock, code 0 clears the opening cue, and an m_RandomType of 1 set beforehand selects
 * right-stop cue 751.
 */
using UnityEngine;

public class PachinSlotAnimBonusLock : PachinSlotAnimBase
{
    public override void SetAnimData(int currentShow, int nowScene, int nextScene)
    {
        if(currentShow == 0)                        //<<進入bonuslock
        {
            m_AfterSpin = 0;
        }

        if ( m_RandomType == 1 )                    //<<進入bonusLock顯示遷文？？
        {
            m_AfterStop3 = 751;
        }
    }
}
