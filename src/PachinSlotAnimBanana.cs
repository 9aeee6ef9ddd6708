/*
 * Maps a banana-scene result code to the cue numbers played at each stage of the spin. The pairs
 * 1/7, 2/8 and so on up to 6/12 share their stop cues. The higher code of each pair opens with cue
 * 449 and moves the normal opening cue into m_Relive. Code 13 has its own set of cues. Fields that
 * a branch does not assign keep whatever they held before, and codes outside 1 to 13 assign none
 * of the cues.
 */
using UnityEngine;

public class PachinSlotAnimBanana : PachinSlotAnimBase
{
    /// <summary>
    /// currentShow=1,7 大當smallwin
    /// currentShow=2,8 大當bigwin
    /// currentShow=3,9 小當smallwin
    /// currentShow=4,10 小當bigwin
    /// currentShow=5,11 夢柱9smallwin
    /// currentShow=6,12 夢柱9bigwin
    /// currentShow=13 機率升高
    /// </summary>
    public override void SetAnimData(int currentShow, int nowScene, int nextScene)
    {
        // Codes 1/7 and 2/8 differ only in the right-stop cue: 401001 for the first pair and
        // 401002 for the second. Both pairs use the auto-play cues 4001 and 40001 rather than a
        // left-stop cue.
        if (currentShow == 1 || currentShow == 7)      //大當 contiwin
        {
                // For the higher code of a pair, 449 is played first and 403 becomes the m_Relive
                // cue. For the lower code, 403 is the opening cue and m_Relive is left unchanged.
                if (currentShow == 7)
                {
                    m_AfterSpin = 449;      //<<刪除檯詞，刪除再轉演出
                    m_Relive = 403;
                }
                else
                    m_AfterSpin = 403;

                m_Auto1 = 4001;
                m_Auto2 = 40001;
                m_AfterStop3 = 401001;
        }
        else if (currentShow == 2 || currentShow == 8)      //大當 bigwin
        {
                if (currentShow == 8)
                {
                    m_AfterSpin = 449;      //<<刪除檯詞，刪除再轉演出
                    m_Relive = 403;
                }
                else
                    m_AfterSpin = 403;

                m_Auto1 = 4001;
                m_Auto2 = 40001;
                m_AfterStop3 = 401002;
        }
        else if (currentShow == 3 || currentShow == 9)      //小當 contiwin
        {
            if (currentShow == 9)
            {
                m_AfterSpin = 449;      //<<刪除檯詞，刪除再轉演出
                m_Relive = 405;
            }
            else
                m_AfterSpin = 405;

            // The small-win pairs set m_AfterStop1 rather than m_Auto1, so the left-stop cue plays
            // even outside auto-play.
            m_AfterStop1 = 4101;
            m_Auto2 = 40002;
            m_AfterStop3 = 401001;
        }
        else if (currentShow == 4 || currentShow == 10)     //小當 bigwin
        {
            if (currentShow == 10)
            {
                m_AfterSpin = 449;      //<<刪除檯詞，刪除再轉演出
                m_Relive = 405;
            }
            else
                m_AfterSpin = 405;

            m_AfterStop1 = 4101;
            m_Auto2 = 40002;
            m_AfterStop3 = 401002;
        }
        else if (currentShow == 5 || currentShow == 11)    //夢柱9 contiwin
        {
            if (currentShow == 11)
            {
                m_AfterSpin = 449;      //<<刪除檯詞，刪除再轉演出
                m_Relive = 405;
            }
            else
                m_AfterSpin = 405;

            m_AfterStop1 = 4102;
            m_Auto2 = 40003;
            m_AfterStop3 = 401001;
        }
        else if (currentShow == 6 || currentShow == 12)    //夢柱9 bigwin
        {
            if (currentShow == 12)
            {
                m_AfterSpin = 449;      //<<刪除檯詞，刪除再轉演出
                m_Relive = 405;
            }
            else
                m_AfterSpin = 405;

            m_AfterStop1 = 4102;
            m_Auto2 = 40003;
            m_AfterStop3 = 401002;
        }
        else if (currentShow == 13)     //機率升高
        {
            // Code 13 has no m_Relive variant and is the only branch that uses right-stop cue
            // 401003.
            m_AfterSpin = 404;
            m_Auto1 = 4002;
            m_Auto2 = 40004;
            m_AfterStop3 = 401003;
        }

        // Right-stop cue 401002 is reached only from codes 2, 4, 6, 8, 10 and 12, so only those
        // codes set m_ShowMainScene.
        if ( m_AfterStop3 == 401002 )   //<<回到跳遊戲畫面，主要在switchScene中產生
            m_ShowMainScene = true;
    }
}
