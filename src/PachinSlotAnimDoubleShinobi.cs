/*
 * Turns a double-shinobi code in the 2201–2296 (big win) or 2301–2396 (small win) range into the
 * spin cues. The left-stop cue is looked up in a 96-entry table. The auto-play and right-stop cues
 * depend on the last two digits of the code.
 */
using UnityEngine;

public class PachinSlotAnimDoubleShinobi : PachinSlotAnimBase
{
    public override void SetAnimData(int currentShow, int nowScene, int nextScene)
    {
        int[]    bigWinType = new int[96] {3105,3107,3108,3102,3103,3104,3110,3109,3112,3114,3113,3115,3101,3106,3111,3116,
                                        3105,3107,3108,3102,3103,3104,3110,3109,3112,3114,3113,3115,3101,3106,3111,3116,
                                        3105,3107,3108,3102,3103,3104,3110,3109,3112,3114,3113,3115,3101,3106,3111,3116,
                                        3105,3107,3108,3102,3103,3104,3110,3109,3112,3114,3113,3115,3101,3106,3111,3116,
                                        3105,3107,3108,3102,3103,3104,3110,3109,3112,3114,3113,3115,3101,3106,3111,3116,
                                        3105,3107,3108,3102,3103,3104,3110,3109,3112,3114,3113,3115,3101,3106,3111,3116
                                    };
        int[]    littleWinType = new int[96] {3121,3123,3124,3118,3119,3120,3126,3125,3128,3130,3129,3131,3117,3122,3127,3132,
                                            3121,3123,3124,3118,3119,3120,3126,3125,3128,3130,3129,3131,3117,3122,3127,3132,
                                            3121,3123,3124,3118,3119,3120,3126,3125,3128,3130,3129,3131,3117,3122,3127,3132,
                                            3121,3123,3124,3118,3119,3120,3126,3125,3128,3130,3129,3131,3117,3122,3127,3132,
                                            3121,3123,3124,3118,3119,3120,3126,3125,3128,3130,3129,3131,3117,3122,3127,3132,
                                            3121,3123,3124,3118,3119,3120,3126,3125,3128,3130,3129,3131,3117,3122,3127,3132
                                        };
        // Id is the position within the range, from 1 to 96, and it drives both the middle cue and
        // the right cue below.
        int Id = currentShow%100;

        m_AfterSpin = 301;
        // Each table repeats the same 16 cues six times, so codes whose positions differ by 16 get
        // the same left-stop cue. For example, code 2220 gives index 19, which is 3102, the same
        // cue as code 2204 at index 3.
        if ( currentShow <= 2296)           //大當
            m_AfterStop1 = bigWinType[currentShow-2201];
        else                                //小當
            m_AfterStop1 = littleWinType[currentShow-2301];

        if (Id <= 16)           //<<生存
            m_Auto2 = 30001;
        else
            m_Auto2 = 30002;

        // Positions 1 to 16 get only the auto-play right cue. Each later block of 16 gets the next
        // right-stop cue, from 301001 up to 301005. For example, Id 20 falls in the 17–32 block
        // and gives 301001, which the base class then ends with cue 101.
        if ( Id <= 16 )
            m_Auto3 = 300001;
        else if ( Id <= 32 )
            m_AfterStop3 = 301001;
        else if ( Id <= 48 )
            m_AfterStop3 = 301002;
        else if ( Id <= 64 )
            m_AfterStop3 = 301003;
        else if ( Id <= 80 )
            m_AfterStop3 = 301004;
        else
            m_AfterStop3 = 301005;

    }
}
