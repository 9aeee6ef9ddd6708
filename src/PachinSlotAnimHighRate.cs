/*
 * Maps high-rate result codes to spin cues. Code 1000 draws at random among four cue sets, and
 * code 2000 chooses one of two right-stop cues at random. Codes 3000 and 4000–4004 use fixed cues
 * for each spin count. Codes 5000 and 6000 give single wins, and codes 7001–7009 give per-spin or
 * item wins. Every other code falls into the final branch, which sets shared opening, middle and
 * right cues and picks a left-stop cue only for the codes listed there. Because the branches are
 * chained with else-if, each code takes exactly one branch. Codes 7010–7999 set only the opening
 * cue 106.
 */
using UnityEngine;

public class PachinSlotAnimHighRate : PachinSlotAnimBase
{
    public override void SetAnimData(int currentShow, int nowScene, int nextScene)
    {
        if (currentShow == 1000)            //一般中獎
        {
            // Unity's integer Random.Range excludes its upper bound, so slide runs from 0 to 640,
            // giving 641 equally likely values.
            int slide = Random.Range(0, 641);

            // The thresholds split the 641 values as follows: 0–499 (500 values) is the plain win,
            // 500–530 (31 values) and 531–630 (100 values) are the two big-win sets, and 631–640
            // (10 values) is the ticket set.
            if (slide < 500)
            {
                m_AfterSpin = 103;
                m_Auto1 = 1001;
                m_Auto2 = 10001;
                m_Auto3 = 100001;
            }
            else if (slide < 531 )
            {
                m_AfterSpin = 105;
                m_AfterStop1 = 1152;        //bigwin
                m_Auto2 = 10004;
                m_Auto3 = 100001;
            }
            else if (slide < 631)
            {
                m_AfterSpin = 105;
                m_AfterStop1 = 1153;        //bigwin
                m_Auto2 = 10005;
                m_Auto3 = 100001;
            }
            else if (slide < 641)
            {
                m_AfterSpin = 105;
                m_AfterStop1 = 1128;        //ticket
                m_Auto2 = 10014;
                // The ticket set is the only set in this draw that sets a right-stop cue. The
                // other three use the auto-play right cue 100001 instead.
                m_AfterStop3 = 101011;
            }
        }
        else if (currentShow == 2000 || currentShow == 3000 || (currentShow >= 4000 && currentShow <= 4004))
        {
            // Codes 2000, 3000 and 4000–4004 share the opening cue and the two auto-play cues.
            // Only the right-stop cue, and for 4002 and 4004 the ending cue, differs between them.
            m_AfterSpin = 104;
            m_Auto1 = 1002;
            m_Auto2 = 10002;

            if (currentShow == 2000)        //<<1轉中獎
            {
                // This is a 50/50 choice between right-stop cues 101002 and 101009, because
                // Range(0, 2) returns 0 or 1.
                if( UnityEngine.Random.Range( 0, 2 ) == 0 )
                    m_AfterStop3 = 101002;
                else
                    m_AfterStop3 = 101009;
            }
            else if (currentShow == 3000)   //<<2轉中獎
                m_AfterStop3 = 101003;
            else if (currentShow >= 4000 && currentShow <= 4004)
            {
                if (currentShow == 4000)       //<<3轉中獎
                    m_AfterStop3 = 101004;
                else if (currentShow == 4001)  //<<4轉中獎
                    m_AfterStop3 = 101005;
                else if (currentShow == 4002)  //<<5轉中獎
                {
                    m_AfterStop3 = 101006;
                    // Among the spin-count codes, only 4002 and 4004 set an ending cue, 606 and
                    // 608.
                    m_Ending = 606;
                }
                else if (currentShow == 4003)  //<<6轉中獎
                    m_AfterStop3 = 101007;
                else if (currentShow == 4004)  //<<7轉中獎
                {
                    // Spin 7 uses right-stop cue 101008, the same cue as the other seven-spin branch.
                    m_AfterStop3 = 101008;
                    m_Ending = 608;
                }
            }
        }
        else if (currentShow == 5000)       //彈珠中獎
        {
            m_AfterSpin = 102;
            m_Auto1 = 1003;
            m_Auto2 = 10015;
            m_AfterStop3 = 101010;
        }
        else if (currentShow == 6000)       //撈魚中獎
        {
            m_AfterSpin = 102;
            m_Auto1 = 1003;
            m_Auto2 = 10006;
            m_AfterStop3 = 101001;
        }
        else if (currentShow > 7000 && currentShow < 8000)
        {
            //{7001~7007}~7轉
            //<<1轉中獎
            //{7008~7009}彈珠item中獎
            //{7008~7009}撈魚item中獎
            m_AfterSpin = 106;
            
            // Codes 7001–7007 step the left-stop cue from 1101 to 1107 and the middle cue from
            // 10007 to 10013. The right-stop cues run from 101012 to 101017, except that 7007
            // reuses 101008.
            if (currentShow == 7001)       //<<1轉中獎
            {
                m_AfterStop1 = 1101;
                m_Auto2 = 10007;
                m_AfterStop3 = 101012;
            }
            else if (currentShow == 7002)       //<<2轉中獎
            {
                m_AfterStop1 = 1102;
                m_Auto2 = 10008;
                m_AfterStop3 = 101013;
            }
            else if (currentShow == 7003)       //<<3轉中獎
            {
                m_AfterStop1 = 1103;
                m_Auto2 = 10009;
                m_AfterStop3 = 101014;
            }
            else if (currentShow == 7004)       //<<4轉中獎
            {
                m_AfterStop1 = 1104;
                m_Auto2 = 10010;
                m_AfterStop3 = 101015;
            }
            else if (currentShow == 7005)       //<<5轉中獎
            {
                m_AfterStop1 = 1105;
                m_Auto2 = 10011;
                m_AfterStop3 = 101016;
            }
            else if (currentShow == 7006)       //<<6轉中獎
            {
                m_AfterStop1 = 1106;
                m_Auto2 = 10012;
                m_AfterStop3 = 101017;
            }
            else if (currentShow == 7007)       //<<7轉中獎
            {
                m_AfterStop1 = 1107;
                m_Auto2 = 10013;
                m_AfterStop3 = 101008;
            }
            else if (currentShow == 7008 || currentShow == 7009)
            {
                // The two item codes differ only in their left-stop cue. The middle and right cues
                // are the same ones used by code 6000.
                if (currentShow == 7008)       //彈珠
                    m_AfterStop1 = 1129;
                else if (currentShow == 7009)   //撈魚
                    m_AfterStop1 = 1130;

                m_Auto2 = 10006;
                m_AfterStop3 = 101001;
            }
        }
        else
        {
            // The fallback cues are set before the lookup below, so an unlisted code such as 7000
            // or 9999 still gets these three cues and keeps its previous m_AfterStop1.
            m_AfterSpin = 106;
            m_Auto2 = 10006;
            m_AfterStop3 = 101001;
            // The listed 22xx and 23xx codes each map to a fixed left-stop cue. Their order does
            // not follow numeric order; for example, 2213 maps to 1112 and 2201 maps to 1116.
            if (currentShow == 12001)
                m_AfterStop1 = 1109;
            else if (currentShow == 12002)
                m_AfterStop1 = 1108;
            else if (currentShow == 12003)
                m_AfterStop1 = 1110;
            else if (currentShow == 12004)
                m_AfterStop1 = 1111;
            else if (currentShow == 12005)
                m_AfterStop1 = 1154;
            else if (currentShow == 12101)
                m_AfterStop1 = 1132;
            else if (currentShow == 12102)
                m_AfterStop1 = 1131;
            else if (currentShow == 12103)
                m_AfterStop1 = 1133;
            else if (currentShow == 12104)
                m_AfterStop1 = 1134;
            else if (currentShow == 12105)
                m_AfterStop1 = 1156;
            else if (currentShow == 2213)
                m_AfterStop1 = 1112;
            else if (currentShow == 2204)
                m_AfterStop1 = 1113;
            else if (currentShow == 2205)
                m_AfterStop1 = 1114;
            else if (currentShow == 2206)
                m_AfterStop1 = 1115;
            else if (currentShow == 2201)
                m_AfterStop1 = 1116;
            else if (currentShow == 2214)
                m_AfterStop1 = 1117;
            else if (currentShow == 2202)
                m_AfterStop1 = 1118;
            else if (currentShow == 2203)
                m_AfterStop1 = 1119;
            else if (currentShow == 2208)
                m_AfterStop1 = 1120;
            else if (currentShow == 2207)
                m_AfterStop1 = 1121;
            else if (currentShow == 2215)
                m_AfterStop1 = 1122;
            else if (currentShow == 2209)
                m_AfterStop1 = 1123;
            else if (currentShow == 2211)
                m_AfterStop1 = 1124;
            else if (currentShow == 2210)
                m_AfterStop1 = 1125;
            else if (currentShow == 2212)
                m_AfterStop1 = 1126;
            else if (currentShow == 2216)
                m_AfterStop1 = 1127;
            else if (currentShow == 2313)
                m_AfterStop1 = 1135;        //<<WIN
            else if (currentShow == 2304)
                m_AfterStop1 = 1136;
            else if (currentShow == 2305)
                m_AfterStop1 = 1137;
            else if (currentShow == 2306)
                m_AfterStop1 = 1138;
            else if (currentShow == 2301)
                m_AfterStop1 = 1139;
            else if (currentShow == 2314)
                m_AfterStop1 = 1140;
            else if (currentShow == 2302)
                m_AfterStop1 = 1141;
            else if (currentShow == 2303)
                m_AfterStop1 = 1142;
            else if (currentShow == 2308)
                m_AfterStop1 = 1143;
            else if (currentShow == 2307)
                m_AfterStop1 = 1144;
            else if (currentShow == 2315)
                m_AfterStop1 = 1145;
            else if (currentShow == 2309)
                m_AfterStop1 = 1146;
            else if (currentShow == 2311)
                m_AfterStop1 = 1147;
            else if (currentShow == 2310)
                m_AfterStop1 = 1148;
            else if (currentShow == 2312)
                m_AfterStop1 = 1149;
            else if (currentShow == 2316)
                m_AfterStop1 = 1150;
        }
    }
}
