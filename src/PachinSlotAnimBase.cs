/*
 * Holds the cue numbers that a spin plays at each stage: after the spin, after each stop, during
 * auto-play, before a re-spin and at the end. Subclasses fill these cues from a result code in
 * SetAnimData. ServerSetData runs SetAnimData first and then CheckNextBeforeSpin, which reads the
 * right-stop cue just chosen to pick the ending cue and the m_Bet value. Because these fields are
 * public, m_RandomType and the other inputs can be set by the caller before the cues are computed.
 */
using UnityEngine;

public class PachinSlotAnimBase
{
    public int      m_AfterSpin;	        //在spin變化前做的演出
    public int      m_AfterStop1;	        //左停變化後做的演出
    public int      m_AfterStop2;	        //中停變化後做的演出
    public int      m_AfterStop3;	        //右停變化後做的演出
    public int      m_Auto1;	            //自動遊戲時左停變化後做的演出
    public int      m_Auto2;                //自動遊戲時中停變化後做的演出
    public int      m_Auto3;                //自動遊戲時右停變化後做的演出
    public int      m_Relive;	            //再轉前演出
    public int      m_Ending;	            //演出結束時的演出
    public int      m_RandomType;           //用於BL,BP時，表示BL轉盤及中獎的亂數結果
    public int      m_Bet;                  //特別設定用
    public float    m_DalayTime;            //比spine內設定還需要自己等待多久
    public bool     m_ShowMainScene;    //表示演出前需要再轉回主演出
    public bool     m_IsThirdLoop;          //duahunt第三次主演出，這個flag還很有必要，因為要取消機率梭哈的機會號碼
    public string   m_LastAnim;
    public int      m_AnimNum;
    public bool     m_DirectStop;           //跳回轉前用

    /// <summary>
    /// Clears only the nine cue fields. m_RandomType, m_Bet, m_DalayTime, m_ShowMainScene,
    /// m_IsThirdLoop, m_LastAnim, m_AnimNum and m_DirectStop keep their values.
    /// </summary>
    public virtual void Reset()
    {
        m_AfterSpin     = 0;                //在spin變化前做的演出
        m_AfterStop1    = 0;                //左停變化後做的演出
        m_AfterStop2    = 0;                //中停變化後做的演出
        m_AfterStop3    = 0;                //右停變化後做的演出
        m_Auto1         = 0;                //自動遊戲時左停變化後做的演出
        m_Auto2         = 0;                //自動遊戲時中停變化後做的演出
        m_Auto3         = 0;                //自動遊戲時右停變化後做的演出
        m_Relive        = 0;                //再轉前演出
        m_Ending        = 0;                //演出結束時的演出
    }

    public virtual void ServerSetData(int currentShow, int nowScene, int nextScene)
    {
        // This order is required, because CheckNextBeforeSpin decides m_Ending from the
        // m_AfterStop3 that SetAnimData has just written.
        SetAnimData(currentShow, nowScene, nextScene);
        CheckNextBeforeSpin(currentShow, nowScene, nextScene);
    }

    public virtual void AnimRuleType(PACHISLOTBonusData pb, bool first, bool final, bool isYiGLian)   
    {
        //處理一個mini遊戲中不同抽法，不同中獎類型的演出
    }

    public virtual void SetAnimData(int currentShow, int nowScene, int nextScene)
    {
        // Used when a subclass does not override SetAnimData. It sets only the opening cue.
        m_AfterSpin = 1;
    }

    public virtual void CheckNextBeforeSpin(int currentShow, int nowScene, int nextScene)
    {
        // Each right-stop cue listed here ends with cue 101, overwriting any m_Ending that
        // SetAnimData set. For example, Quake code 3009 gives 151002, Shinobi code 2006 gives
        // 201001, and Princess code 1026 gives 251007, so all three end with 101.
        if ( m_AfterStop3 == 251007
            || m_AfterStop3 == 251014
            || m_AfterStop3 == 251021
            || m_AfterStop3 == 251028
            || m_AfterStop3 == 251035
            || m_AfterStop3 == 151002 //Quake 一條線
            || m_AfterStop3 == 201001
            || m_AfterStop3 == 301001
            )
        {
            m_Ending = 101;
        }
        else if( m_AfterStop3 == 701005 //大蕉鬼 bigwin
            || m_AfterStop3 == 901004)//強盗 bigwin
        {
            // When one of these two right-stop cues is chosen, the ending is 999 if the next scene
            // is the bonus lock and 1 otherwise.
            if( nextScene == PACHISLOTDisplayData.SCENE_BONUS_LOCK )
            {
                m_Ending = 999;
            }
            else
            {
                m_Ending = 1;//bigwin
            }

        }

        // m_Bet becomes 101 only for a non-zero code that leaves a scene other than normal or
        // high-accuracy and moves into high-accuracy. In every other case m_Bet is left as it was.
        if( currentShow != 0
            && nowScene != PACHISLOTDisplayData.SCENE_NORMAL
            && nowScene != PACHISLOTDisplayData.SCENE_HIGH_ACCURACY
            && nextScene == PACHISLOTDisplayData.SCENE_HIGH_ACCURACY )
        {
            m_Bet = 101;
        }
    }

    /// <summary>
    /// Returns true only when the current scene is banana, thief or crackdown and the next scene is
    /// the same one.
    /// </summary>
    private bool CheckRecall( int currentShow, int nowScene, int nextScene )
    {
        if( (nowScene != PACHISLOTDisplayData.SCENE_BANANA
            && nowScene != PACHISLOTDisplayData.SCENE_THIEF
            && nowScene != PACHISLOTDisplayData.SCENE_CRACKDOWN ))
            return false;

        if( nowScene == nextScene )
            return true;

        return false;
    }

}
