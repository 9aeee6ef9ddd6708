/*
 * Runs a flag-picking bonus of up to five rounds against six hidden flags. BtnClick records the
 * chosen flag and SendBonus_Flag sends it; the server reply is handled 2 s later by ServerResult,
 * which scores the pick, reveals all six flags and after animations either advances m_Stage and
 * resets the buttons or ends the game on a LOSE flag. isSend blocks a second request per round and
 * isReset tells auto play when the buttons are ready again. BonusPlay returns once five rounds are
 * passed or a loss sets isEnd.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SangoFlagGamemain : MonoBehaviour
{
    /// <summary>
    /// A struct of references, so copies in FlagBtns still act on the same scene components.
    /// </summary>
    [System.Serializable]
    public struct Flag_Btn
    {
        public ButtonEx Btn;
        public Text Score;
        public GameObject Mask;
        public Image Icon;
    }

    public Sprite[] BtnIcons;
    public Sango_Flag_Stage[] Stages;
    public Sprite[] HeadSprites;
    public Image m_Head;
    public GameObject m_HeadEffect;

    [SerializeField]
    private Flag_Btn Flag_Btn_Cut;
    [SerializeField]
    private Flag_Btn Flag_Btn_Wave;
    [SerializeField]
    private Flag_Btn Flag_Btn_Hack;
    [SerializeField]
    private Flag_Btn Flag_Btn_Wipeout;
    [SerializeField]
    private Flag_Btn Flag_Btn_Thorn;
    [SerializeField]
    private Flag_Btn Flag_Btn_Behead;

    /// <summary>
    /// Rebuilt in OnEnable in a fixed order; index 0 to 5 is the flag index sent to the server and
    /// used into the reply list.
    /// </summary>
    private Flag_Btn[] FlagBtns;
    public ParticleControl m_assemble;
    public ParticleControl m_hit_ligt;
    public ParticleControl m_attack_broke;
    public AnimPlayer m_AnimPlayer;

    public GameObject PlayMask; //選中動作
    public GameObject Choose; //選擇模式
    public GameObject Win; //贏
    public GameObject Lose; //敗
    public GameObject WinAll; //其他盡數贏
    public GameObject Result; //Bonus結算
    public GameObject Black;
    public GameObject RedLight;
    public GameObject BlackMask;
    public Text TotalScore;

    private bool isSend = false;
    private int oldselect = 0;
    private int Betvalue = 0;
    private int m_totalscore = 0;
    private int m_Stage = 0;
    private bool isEnd = false;
    private bool isAutoPlay = false;
    public int m_nowtotalscore = 0;
    /// <summary>
    /// True while the buttons are reset and a new pick can be made; auto play waits on it.
    /// </summary>
    private bool isReset = true;

    void OnEnable()
    {
        isSend = false;
        m_Stage = 0;
        isEnd = false;

        m_totalscore = 0;
        // Must be built before SetStage and RectAllBtn, which read it.
        FlagBtns = new Flag_Btn[] { Flag_Btn_Cut, Flag_Btn_Wave, Flag_Btn_Hack, Flag_Btn_Wipeout, Flag_Btn_Thorn, Flag_Btn_Behead };
        SetStage(0);
        TotalScore.text = string.Empty;
        m_AnimPlayer.Play(AnimPlayer.AnimClip.Idle, null);
        AudioManager.instance.BGM_Change(BGM.BGM_Sango_flag, 0.7f, true);
        RectAllBtn();
    }

    /// <summary>
    /// Betvalue is stored here and scales every flag multiplier shown or added.
    /// </summary>
    public IEnumerator BonusPlay(int betvalue, System.Func<bool> autoPlayGetter)
    {
        Betvalue = betvalue;
        isAutoPlay = false;
        if (autoPlayGetter.Invoke())
        {
            isAutoPlay = true;
            StartCoroutine(AutoPlayClick());
        }

        // m_Stage counts passed rounds, so this waits until five rounds are won (m_Stage reaches
        // 5) or a LOSE flag sets isEnd.
        yield return new WaitWhile(() => { return m_Stage <= 4 && !isEnd; });
        yield return new WaitForSeconds(2f);

        AudioManager.instance.BGM_Change(BGM.BGM_Stop, 0.8f, true);
        SetStage(4);
        TotalScore.text = m_nowtotalscore.ToString();
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_clearing_word, false, 0f, 0.8f);
        // The extra sound and one-second pause happen only when all rounds were passed, not after
        // a loss.
        if (!isEnd)
        {
            AudioManager.instance.EffectSound_Play(40050, 0.8f, false, 0f);
            yield return new WaitForSeconds(1f);
        }

        yield return new WaitForSeconds(3f);
    }

    private IEnumerator AutoPlayClick()
    {
        PlayMask.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        // Always picks flag 0, then waits until RectAllBtn has reset the buttons for the next
        // round.
        while (m_Stage < 15 && !isEnd)
        {
            yield return new WaitForSeconds(1f);
            BtnClick(0);
            yield return new WaitWhile(() => { return !isReset; });
        }
    }

    public void SendBonus_Flag(int index)
    {
        if (isSend)
            return;

        isSend = true;
        // Cleared here and set again only by RectAllBtn, so auto play stays paused until the
        // round's animations finish.
        isReset = false;
        m_assemble.Play(null);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flag_prepare_attack, false, 0f, 0.8f);
        MessageHandler.instance.send(MessageTypeID.C_SGJS_FLAG_SELECT_REQUEST, MessageTypeID.S_SGJS_FLAG_SELECT_RESULT, index, Server_Bonus_Flag_Result);
    }

    public void Server_Bonus_Flag_Result(System.Object value)
    {
        SSgjsFlagSelectResult result = value as SSgjsFlagSelectResult;

        if (result == null)
            return;

        // The reply is held for 2 s before it is shown.
        InvokeAction.InvokeCoroutine(this, () =>
        {
            ServerResult(result.getSymbolIndexList(), result.getScore());
        }, 2f);
    }

    public void ServerResult(List<int> result, long score)
    {
        var result_index = result;
        // The reply lists one symbol index per flag; the entry at oldselect is the flag the player
        // picked.
        var backinfo = SGBasicBin.Instance.flagSymbolList[result_index[oldselect]];
        SGFlagGameSymbolType backtype = backinfo.getFlagType();
        int m_nowscore = 0;
        int nowStage = -1;

        // SCORE pays its own multiplier, for example Betvalue 10 and rate 3 gives 30, and shows
        // stage 1.
        if (backtype == SGFlagGameSymbolType.SCORE)
        {
            m_nowscore = Betvalue * backinfo.getMultipleRate();
            nowStage = 1;
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flag_number, false, 0f, 0.8f);
        }
        else if (backtype == SGFlagGameSymbolType.WIN) //獲勝
        {
            nowStage = 3;
            for (int i = 0; i < 6; i++)
            {
                if (i == oldselect)
                    continue;
                var info = SGBasicBin.Instance.flagSymbolList[result_index[i]];
                if (info.getFlagType() == SGFlagGameSymbolType.SCORE)
                {
                    m_nowscore += Betvalue * info.getMultipleRate();
                }
            }
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flag_winall, false, 0f, 0.8f);
        }

        m_totalscore += m_nowscore;
        m_nowtotalscore = m_totalscore; 
       

        // On LOSE, all flags are revealed after the attack animation, and 0.7 s later the lose
        // panel shows, isEnd is set and m_Stage advances so BonusPlay stops waiting.
        if (backtype == SGFlagGameSymbolType.LOSE)
        {
            m_AnimPlayer.Play(AnimPlayer.AnimClip.Attack, () => {

                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flag_lose, false, 0f, 0.8f);
                m_attack_broke.Play(null);
                AudioManager.instance.BGM_Change(BGM.BGM_Stop, 0.8f, true);
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flag_lose_attack, false, 0f, 0.8f);
                for (int i = 0; i < 6; i++)
                {
                    var info = SGBasicBin.Instance.flagSymbolList[result_index[i]];
                    SetButtonState(i, info);
                }
                setHeadStage(2);
                InvokeAction.InvokeCoroutine(this, () =>
                {
                    SetStage(2);
                    isEnd = true;
                    m_Stage++;
                }, 0.7f);

            });
        }else
        {
            m_hit_ligt.Play(null);
            m_AnimPlayer.Play(AnimPlayer.AnimClip.Hit, null);
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flag_win_attack, false, 0f, 0.8f);
            setHeadStage(1);
            for (int i = 0; i < 6; i++)
            {
                var info = SGBasicBin.Instance.flagSymbolList[result_index[i]];
                SetButtonState(i, info);
            }

            // After 0.7 s, the round marker at the current m_Stage is set to passed before the
            // counter advances, and the buttons are reset 2 s later.
            InvokeAction.InvokeCoroutine(this, () =>
            {
                SetStage(nowStage);
                Stages[m_Stage].SetStage(true);
                TotalScore.text = m_nowscore.ToString();
                m_Stage++;
                InvokeAction.InvokeCoroutine(this, () =>
                {
                    RectAllBtn();
                }, 2f);

            }, 0.7f);
        }
    }

    private void SetButtonState(int index, SGFlagGameSymbolInfo info)
    {
        SGFlagGameSymbolType _type = info.getFlagType();
        // Only the picked flag keeps its mask; all six buttons are hidden so the revealed contents
        // show.
        FlagBtns[index].Mask.SetActive(index == oldselect);
        FlagBtns[index].Btn.gameObject.SetActive(false);
        if (_type == SGFlagGameSymbolType.SCORE)
        {
            FlagBtns[index].Icon.gameObject.SetActive(false);
            // A SCORE flag shows its payout, multiplier times bet, rather than an icon.
            FlagBtns[index].Score.text = (info.getMultipleRate() * Betvalue).ToString();
        }
        else if (_type == SGFlagGameSymbolType.LOSE)
        {
            FlagBtns[index].Icon.gameObject.SetActive(true);
            FlagBtns[index].Icon.sprite = BtnIcons[0];
            FlagBtns[index].Score.text = string.Empty;
            if(index == oldselect)
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flag_lose_attack_word, false, 0f, 0.8f);
        }
        else if (_type == SGFlagGameSymbolType.WIN)
        {
            FlagBtns[index].Icon.gameObject.SetActive(true);
            FlagBtns[index].Icon.sprite = BtnIcons[1];
            FlagBtns[index].Score.text = string.Empty;
            if (index == oldselect)
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flag_win_word, false, 0f, 0.8f);
        }
    }

    public void BtnClick(int index)
    {
        // Stored before sending because ServerResult and SetButtonState read it to find the picked
        // flag.
        oldselect = index;
        SendBonus_Flag(index);
        Choose.SetActive(false);
        Black.SetActive(false);
        // These UI steps run even when SendBonus_Flag returns early because a request is already
        // pending.
        FlagBtns[index].Btn.interactable = false;
        PlayMask.SetActive(true);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flagclick, false, 0f, 0.8f);
    }

    //還原重置
    private void RectAllBtn()
    {
        HeadReset();
        for (int i = 0; i < FlagBtns.Length; i++)
        {
            FlagBtns[i].Mask.gameObject.SetActive(false);
            FlagBtns[i].Icon.gameObject.SetActive(false);
            FlagBtns[i].Btn.gameObject.SetActive(true);
            FlagBtns[i].Btn.interactable = true;
            FlagBtns[i].Score.text = string.Empty;
        }

        // Once five rounds are passed the buttons are cleared but isSend and isReset are left as
        // they are, so no more picks can be sent.
        if (m_Stage >= 5)
            return;
        isSend = false;
        if (!isAutoPlay)
            PlayMask.SetActive(false);
        SetStage(0);
        BlackMask.SetActive(false);
        TotalScore.text = string.Empty;
        isReset = true;
    }

    /// <summary>
    /// Stage 0 is choosing, 1 win, 2 lose, 3 win-all and 4 the result screen; exactly one of these
    /// panels is active, and BlackMask only for 1 to 3.
    /// </summary>
    private void SetStage(int nowstage)
    {
        Choose.SetActive(nowstage == 0);
        Win.SetActive(nowstage == 1);
        Lose.SetActive(nowstage == 2);
        WinAll.SetActive(nowstage == 3);
        Result.SetActive(nowstage == 4);
        Black.SetActive(true);
        if(nowstage == 1 || nowstage == 2 || nowstage == 3)
        {
            BlackMask.SetActive(true);
        }
        else
        {
            BlackMask.SetActive(false);
        }

        // The position and scale of Black are applied 0.01 s later: smaller and lower for the
        // choosing stage, full size and higher otherwise.
        InvokeAction.InvokeCoroutine(this, () =>
        {
            if (nowstage == 0)
            {
                Black.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                Black.transform.localPosition = new Vector3(-25f, -190f, 0f);
            }
            else
            {
                Black.transform.localScale = new Vector3(1f, 1f, 1f);
                Black.transform.localPosition = new Vector3(-25f, 30f, 0f);
            }
        }, 0.01f);
    }

    /// <summary>
    /// Stage 2 also turns on the head effect and red light, which only HeadReset turns off again.
    /// </summary>
    private void setHeadStage(int num)
    {
        m_Head.sprite = HeadSprites[num];
        if(num == 2)
        {
            m_HeadEffect.SetActive(true);
            RedLight.SetActive(true);
        }
    }
    private void HeadReset()
    {
        setHeadStage(0);
        m_HeadEffect.SetActive(false);
        RedLight.SetActive(false);
    }
}
