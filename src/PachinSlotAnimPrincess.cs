/*
 * Maps princess codes for spins 1 to 5 to cues. Each spin has one plain code (1001–1005) and a
 * block of six codes (1021–1026, 1027–1032, and so on up to 1045–1050). Within a block, the cue
 * numbers step by one. The right-stop cues for spin k start at 251001 + 7(k−1), so each spin uses
 * seven consecutive cues.
 */
using UnityEngine;

public class PachinSlotAnimPrincess : PachinSlotAnimBase
{
    public override void SetAnimData(int currentShow, int nowScene, int nextScene)
    {
        // The opening cue is set for every code, including codes that match none of the blocks
        // below.
        m_AfterSpin = 251;

        // The blocks are tested as separate ifs, but their ranges do not overlap, so at most one
        // block applies.
        if (currentShow == 1001 || (currentShow >= 1021 && currentShow <= 1026))          //<<1轉
        {
            m_AfterStop1 = 2601;
            m_Auto2 = 25001;

            if (currentShow == 1001)
                m_AfterStop3    = 251001;      //表示死無
            else
            {
                // For example, code 1026 gives id 5 and cue 251007. That is the last cue of the
                // spin-1 group, and the base class ends it with cue 101. The same happens for the
                // last code of every later spin.
                int id = currentShow - 1021;
                m_AfterStop3 = 251002 + id;     //表示生存
            }

            // In each block, the third code (1023, 1029, 1035, 1041, 1047) also sets an ending
            // cue, 603 to 607 in spin order.
            if (currentShow == 1023)
                m_Ending = 603;
        }
        if (currentShow == 1002 || (currentShow >= 1027 && currentShow <= 1032))          //<<2轉
        {
            m_AfterStop1 = 2602;
            m_Auto2 = 25002;

            if (currentShow == 1002)
                m_AfterStop3    = 251008;
            else
            {
                int id = currentShow - 1027;
                m_AfterStop3 = 251009 + id;
            }

            if (currentShow == 1029)
                m_Ending = 604;
        }
        if (currentShow == 1003 || (currentShow >= 1033 && currentShow <= 1038))          //<<3轉
        {
            m_AfterStop1 = 2603;
            m_Auto2 = 25003;
            if (currentShow == 1003)
                m_AfterStop3    = 251015;
            else
            {
                int id = currentShow - 1033;
                m_AfterStop3 = 251016 + id;
            }

            if (currentShow == 1035)
                m_Ending = 605;
        }
        if (currentShow == 1004 || (currentShow >= 1039 && currentShow <= 1044))          //<<4轉
        {
            m_AfterStop1 = 2604;
            m_Auto2 = 25004;

            if (currentShow == 1004)
                m_AfterStop3    = 251022;
            else
            {
                int id = currentShow - 1039;
                m_AfterStop3 = 251023 + id;
            }

            if (currentShow == 1041)
                m_Ending = 606;
        }
        if (currentShow == 1005 || (currentShow >= 1045 && currentShow <= 1050))          //<<5轉
        {
            m_AfterStop1 = 2605;
            m_Auto2 = 25005;

            if (currentShow == 1005)
                m_AfterStop3    = 251029;
            else
            {
                int id = currentShow - 1045;
                m_AfterStop3 = 251030 + id;
            }

            if (currentShow == 1047)
                m_Ending = 607;
        }
    }
}
