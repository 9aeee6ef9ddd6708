/*
 * Maps quake codes 3001–3008 to fixed sets of left, middle and right cues, and maps 3009 and above
 * to a family of right-stop cues. Codes below 3001 set only the opening cue 151.
 */
using UnityEngine;

public class PachinSlotAnimQuake : PachinSlotAnimBase
{
    public override void SetAnimData(int currentShow, int nowScene, int nextScene)
    {
        m_AfterSpin = 151;

        if(currentShow == 3001)
        {
            m_AfterStop1 = 1600 + 2;
            m_Auto2      = 15002;
            m_AfterStop3 = 151008;
        }
        else if(currentShow == 3002)
        {
            m_AfterStop1 = 1600 + 3;
            m_Auto2      = 15003;
            m_AfterStop3 = 151009;
        }
        else if(currentShow == 3003)
        {
            m_AfterStop1 = 1600 + 6;
            m_Auto2      = 15006;
            m_AfterStop3 = 151012;
        }
        else if(currentShow == 3004)
        {
            m_AfterStop1 = 1600 + 7;
            m_Auto2      = 15007;
            m_AfterStop3 = 151013;
        }
        else if(currentShow == 3005)                //<<梭哈
        {
            // The 3005 code, and the codes from 3009 up, set a middle-stop cue (15101) instead of
            // the auto-play middle cue that the other codes use.
            m_AfterStop1 = 1600 + 8;
            m_AfterStop2 = 15101;
            m_AfterStop3 = 151001;
        }
        else if(currentShow == 3006)
        {
            m_AfterStop1 = 1600 + 1;
            m_Auto2      = 15001;
            m_AfterStop3 = 151007;
        }
        else if(currentShow == 3007)
        {
            m_AfterStop1 = 1600 + 4;
            m_Auto2      = 15004;
            m_AfterStop3 = 151010;
        }
        else if(currentShow == 3008)
        {
            m_AfterStop1 = 1600 + 5;
            m_Auto2      = 15005;
            m_AfterStop3 = 151011;
        }
        else if (currentShow >= 3009)
        {
            // a counts up from 3009, so code 3009 gives 151002, which the base class ends with cue
            // 101, and code 3012 gives 151005. There is no upper limit on this range.
            int a = currentShow - 3009;
            m_AfterStop1 = 1600 + 8;
            m_AfterStop2 = 15101;
            m_AfterStop3 = 151002 + a;
        }
    }
}
