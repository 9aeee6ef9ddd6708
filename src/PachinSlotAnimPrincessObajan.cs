/*
 * Takes the princess-obajan left-stop and middle cues from the last digit of the code; for
 * example, 1052 gives 2602 and 25002. Codes 1051–1055 reuse the right-stop cues of princess codes
 * 1023, 1029, 1035, 1041 and 1047.
 */
using UnityEngine;

public class PachinSlotAnimPrincessObajan : PachinSlotAnimBase
{
    public override void SetAnimData(int currentShow, int nowScene, int nextScene)
    {
        int Id          = currentShow%10;

        m_AfterSpin     = 251;
        m_AfterStop1    = 2600 + Id;
        m_Auto2         = 25000 + Id;

        if( currentShow == 1051 ) //<<生存
            m_AfterStop3 = 251004;
        else if ( currentShow == 1052 )
            m_AfterStop3 = 251011;
        else if ( currentShow == 1053 )
            m_AfterStop3 = 251018;
        else if ( currentShow == 1054 )
            m_AfterStop3 = 251025;
        else if ( currentShow == 1055 )
            m_AfterStop3 = 251032;

        // Every code ends with cue 608, including codes outside 1051–1055, which leave
        // m_AfterStop3 unchanged.
        m_Ending         = 608;
    }
}
