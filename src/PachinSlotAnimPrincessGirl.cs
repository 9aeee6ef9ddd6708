/*
 * Builds the princess-girl cues from the last decimal digit of the code. For example, code 1053
 * gives left-stop cue 3603, and the other three cues are fixed.
 */
using UnityEngine;

public class PachinSlotAnimPrincessGirl : PachinSlotAnimBase
{
    public override void SetAnimData(int currentShow, int nowScene, int nextScene)
    {
        int Id = currentShow%10;

        m_AfterSpin     = 351;
        m_AfterStop1    = 3600 + Id;
        m_Auto2         = 35001;
        m_Auto3         = 350001;
    }
}
