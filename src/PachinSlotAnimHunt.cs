/*
 * Sets hunt-scene cues for the first spin (1000), the second spin (2001–2006), and the two big-win
 * codes 3000 and 4000. The first-spin opening cue depends on m_RandomType having been set before
 * the call.
 */
using UnityEngine;

public class PachinSlotAnimHunt : PachinSlotAnimBase
{
    public override void SetAnimData(int currentShow, int nowScene, int nextScene)
    {
        if (currentShow == 1000)                //<<第一轉
        {
            // Only an m_RandomType of exactly 1 gives opening cue 651. Any other value, including
            // 0, gives 654.
            if (m_RandomType == 1 )
            {
                m_AfterSpin = 651;
            }
            else
            {
                m_AfterSpin = 654;
            }

            m_Auto1 = 6501;
            m_Auto2 = 65001;
            m_Auto3 = 650001;
        }
        else if(currentShow >= 2001 && currentShow <= 2006)     //<<第二轉
        {
            m_AfterSpin = 652;
            m_Auto1 = 6502;
            m_Auto2 = 65002;
            // id runs from 0 to 5, so codes 2001 to 2005 give right-stop cues 651001 to 651005.
            int id = currentShow - 2001;

            m_AfterStop3 = 651001 + id;

            // The formula would give 651006 for code 2006, but that cue belongs to code 3000, so
            // 2006 is moved to 651008 instead.
            if (currentShow == 2006)
                m_AfterStop3 = 651008;       //<<通常結束
            
        }
        else if (currentShow == 3000)           //<<通常bigwin
        {
            m_AfterSpin = 652;
            m_AfterStop1 = 6601;
            m_Auto2 = 65004;
            m_AfterStop3 = 651006;
        }
        else if (currentShow == 4000)           //<<機會號碼bigwin
        {
            m_AfterSpin = 653;
            m_AfterStop1 = 6602;
            m_Auto2 = 65005;
            m_AfterStop3 = 651007;
        }
    }
}
