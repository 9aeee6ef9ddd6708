/*
 * Runs a bonus round in which the player picks one of six flag buttons per stage, for up to five
 * stages, and sees what each button hid. The NowUIState setter arms m_uitimer with a per-state
 * delay and callback, and most callbacks set the next state, so the round moves as a chain of
 * timeouts: ready, playing, reveal, result, leave. A pick plays a charge effect and then sends the
 * choice to the server through SangoController. ServerResult scores the reply, and the reveal
 * phase either opens the next stage or ends the round. Autoplay drives the same path from a second
 * timer.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;



public class SangoFlagUI : UIBase
{
    GameObject UpBar;
    GameObject DownBar;
    Transform m_background;
    

    /// <summary>
    /// Six flag buttons in the order wired in init; the same index 0..5 addresses m_texts,
    /// m_button_gc, m_mask_gc and the server's result list.
    /// </summary>
    UnityEngine.UI.Button[] m_buttons = new UnityEngine.UI.Button[6];
    UnityEngine.UI.Text[] m_texts = new UnityEngine.UI.Text[6];
    GUIGroupControl[] m_button_gc = new GUIGroupControl[6];
    GUIGroupControl[] m_mask_gc = new GUIGroupControl[6];

    /// <summary>
    /// One marker per cleared stage, indexed by m_nowstage, which limits the round to five stages.
    /// </summary>
    GUIGroupControl[] m_stage_gc = new GUIGroupControl[5];

    GUIGroupControl m_flaghead;
    GameObject m_flagheadeffect;

   

    ParticleControl m_assemble;
    ParticleControl m_hit_ligt;
    ParticleControl m_attack_broke;
    AnimPlayer m_AnimPlayer;

    GUIGroupControl m_statusboard_gc;
    GameObject m_statusmask;

    GameObject m_playmask;

    GameObject m_sango_sym_black01;

    Text m_result_text;
    

    /// <summary>
    /// Index of the last picked button, or -1 before any pick. ResetAllValue does not clear it, so
    /// SetStagePlaying uses it to hide the mask left by the previous pick.
    /// </summary>
    int oldselect = -1;

    ESangoUIState m_nowuistate;

    /// <summary>
    /// m_uitimer drives the state chain through NowUIState; m_autoplay_timer only fires
    /// AutoPlayUpdate when autoplay is on.
    /// </summary>
    CountTimerLevel1 m_uitimer;
    CountTimerLevel1 m_autoplay_timer;
    

    /// <summary>
    /// For each button, an index into SGBasicBin.Instance.flagSymbolList as sent by the server;
    /// null until the first ServerResult.
    /// </summary>
    List<int> result_index;
    /// <summary>
    /// Prize unit for the round, set in ResetAllValue; each SCORE flag pays this times its multiple
    /// rate.
    /// </summary>
    int betvalue;

    /// <summary>
    /// Prize of the current pick; m_totalscore adds up these prizes over the whole round and is
    /// shown on the final board and returned by GetScore.
    /// </summary>
    int m_nowscore;
    long m_totalscore;

    /// <summary>
    /// -1 before any stage is cleared; raised once for each pick that is not LOSE, and reaching 4
    /// ends the round.
    /// </summary>
    int m_nowstage = -1;

    /// <summary>
    /// Set by a losing pick or by the fifth cleared stage; Enter_EndReady reads it to choose
    /// between another stage and the result screen.
    /// </summary>
    bool m_isendgame;

    public SangoFlagUI() : base(global::Layer.Last) { }

    SGFlagGameSymbolType m_flagtype;

    public long GetScore
    {
        get
        {
            return m_totalscore;
        }
    }

    /// <summary>
    /// Setting a state re-arms m_uitimer with that state's delay and timeout callback, and that
    /// callback usually sets the next state. _None, and any state with no case, arms nothing, so
    /// the chain stops there.
    /// </summary>
    ESangoUIState NowUIState
    {
        get { return m_nowuistate; }
        set
        {
            m_nowuistate = value;
            switch (m_nowuistate)
            {
                case ESangoUIState._StageReady_1:
                {
                    m_uitimer.ResetTime(0.5f, StageReady_1_Timeout);
                }
                break;
                // Playing_Timeout is empty, so the round waits in this state until a button is
                // picked.
                case ESangoUIState._Playing:
                {
                    m_uitimer.ResetTime(2f, Playing_Timeout);
                }
                break;
                case ESangoUIState._PlayingShowPhase1:
                {
                    if (m_flagtype == SGFlagGameSymbolType.LOSE)
                    {
                        m_uitimer.ResetTime(1.4f, PlayingShowPhase1_Timeout);
                    }
                    else
                    m_uitimer.ResetTime(0.81f, PlayingShowPhase1_Timeout);                    
                }
                break;
                case ESangoUIState._PlayingShowPhase2:
                {
                    m_uitimer.ResetTime(2f, PlayingShowPhase2_Timeout);
                }
                break;
                case ESangoUIState._EndReady:
                {
                    m_uitimer.ResetTime(2f, EndReady_Timeout);
                }
                break;
                case ESangoUIState._ShowResult:
                {
                    m_uitimer.ResetTime(2f, ShowResult_Timeout);
                }
                break;
                case ESangoUIState._StageEnd_1:
                {
                    m_uitimer.ResetTime(0.5f, StageEnd_1_Timeout);
                }
                break;
            }          
        }
    }

    /// <summary>
    /// Finds the scene children by path and caches them; the per-button arrays share indices in the
    /// order cut, wave, hack, wipeout, thorn, behead.
    /// </summary>
    public override void init()
    {
        UpBar = UIGameObject.transform.Find("UpBar").gameObject;
        DownBar = UIGameObject.transform.Find("DownBar").gameObject;
        m_background = UIGameObject.transform.Find("BackGround");
        m_assemble = UIGameObject.transform.Find("Effect/Assemble").gameObject.GetComponent<ParticleControl>();
        m_hit_ligt = UIGameObject.transform.Find("Effect/Hit_Light").gameObject.GetComponent<ParticleControl>();
        m_attack_broke = UIGameObject.transform.Find("Effect/Attack_Broke").gameObject.GetComponent<ParticleControl>();
        m_playmask = UIGameObject.transform.Find("PlayMask").gameObject;
        m_sango_sym_black01 = UIGameObject.transform.Find("StatusBoard/sango_sym_black01").gameObject;


        SetButton("DownBar/sango_btn_cut01/Btn", out m_buttons[0], ButtonClick, EffectSound.Play_event_flagclick);
        SetButton("DownBar/sango_btn_wave01/Btn", out m_buttons[1], ButtonClick, EffectSound.Play_event_flagclick);
        SetButton("DownBar/sango_btn_hack01/Btn", out m_buttons[2], ButtonClick, EffectSound.Play_event_flagclick);
        SetButton("DownBar/sango_btn_wipeout01/Btn", out m_buttons[3], ButtonClick, EffectSound.Play_event_flagclick);
        SetButton("DownBar/sango_btn_thorn01/Btn", out m_buttons[4], ButtonClick, EffectSound.Play_event_flagclick);
        SetButton("DownBar/sango_btn_behead01/Btn", out m_buttons[5], ButtonClick, EffectSound.Play_event_flagclick);
      

        m_texts[0] = UIGameObject.transform.Find("DownBar/sango_btn_cut01/Score").gameObject.GetComponent<Text>();
        m_texts[1] = UIGameObject.transform.Find("DownBar/sango_btn_wave01/Score").gameObject.GetComponent<Text>();
        m_texts[2] = UIGameObject.transform.Find("DownBar/sango_btn_hack01/Score").gameObject.GetComponent<Text>();
        m_texts[3] = UIGameObject.transform.Find("DownBar/sango_btn_wipeout01/Score").gameObject.GetComponent<Text>();
        m_texts[4] = UIGameObject.transform.Find("DownBar/sango_btn_thorn01/Score").gameObject.GetComponent<Text>();
        m_texts[5] = UIGameObject.transform.Find("DownBar/sango_btn_behead01/Score").gameObject.GetComponent<Text>();

        m_button_gc[0] = UIGameObject.transform.Find("DownBar/sango_btn_cut01").gameObject.GetComponent<GUIGroupControl>();
        m_button_gc[1] = UIGameObject.transform.Find("DownBar/sango_btn_wave01").gameObject.GetComponent<GUIGroupControl>();
        m_button_gc[2] = UIGameObject.transform.Find("DownBar/sango_btn_hack01").gameObject.GetComponent<GUIGroupControl>();
        m_button_gc[3] = UIGameObject.transform.Find("DownBar/sango_btn_wipeout01").gameObject.GetComponent<GUIGroupControl>();
        m_button_gc[4] = UIGameObject.transform.Find("DownBar/sango_btn_thorn01").gameObject.GetComponent<GUIGroupControl>();
        m_button_gc[5] = UIGameObject.transform.Find("DownBar/sango_btn_behead01").gameObject.GetComponent<GUIGroupControl>();


        m_mask_gc[0] = UIGameObject.transform.Find("DownBar/sango_btn_cut01/mask").gameObject.GetComponent<GUIGroupControl>();
        m_mask_gc[1] = UIGameObject.transform.Find("DownBar/sango_btn_wave01/mask").gameObject.GetComponent<GUIGroupControl>();
        m_mask_gc[2] = UIGameObject.transform.Find("DownBar/sango_btn_hack01/mask").gameObject.GetComponent<GUIGroupControl>();
        m_mask_gc[3] = UIGameObject.transform.Find("DownBar/sango_btn_wipeout01/mask").gameObject.GetComponent<GUIGroupControl>();
        m_mask_gc[4] = UIGameObject.transform.Find("DownBar/sango_btn_thorn01/mask").gameObject.GetComponent<GUIGroupControl>();
        m_mask_gc[5] = UIGameObject.transform.Find("DownBar/sango_btn_behead01/mask").gameObject.GetComponent<GUIGroupControl>();

        m_stage_gc[0] = UIGameObject.transform.Find("UpBar/Stage1").gameObject.GetComponent<GUIGroupControl>();
        m_stage_gc[1] = UIGameObject.transform.Find("UpBar/Stage2").gameObject.GetComponent<GUIGroupControl>();
        m_stage_gc[2] = UIGameObject.transform.Find("UpBar/Stage3").gameObject.GetComponent<GUIGroupControl>();
        m_stage_gc[3] = UIGameObject.transform.Find("UpBar/Stage4").gameObject.GetComponent<GUIGroupControl>();
        m_stage_gc[4] = UIGameObject.transform.Find("UpBar/Stage5").gameObject.GetComponent<GUIGroupControl>();

        m_statusboard_gc = UIGameObject.transform.Find("StatusBoard").gameObject.GetComponent<GUIGroupControl>();
        m_statusmask = UIGameObject.transform.Find("BackMask").gameObject;
        m_result_text = UIGameObject.transform.Find("StatusBoard/score_text").gameObject.GetComponent<Text>();
        

        m_flaghead = UIGameObject.transform.Find("DownBar/head").gameObject.GetComponent<GUIGroupControl>();
        m_flagheadeffect = UIGameObject.transform.Find("DownBar/head/effect").gameObject;
        m_AnimPlayer = UIGameObject.transform.Find("XiaHouDun").GetComponent<AnimPlayer>();

        // Both timers are added as components on the UI object; every state delay goes through
        // m_uitimer.
        m_uitimer = UIGameObject.AddComponent<CountTimerLevel1>();
        m_autoplay_timer = UIGameObject.AddComponent<CountTimerLevel1>();

        for (int i = 0; i < 6; i++)
        {
            // Each button stores its own index in GUIRoll_Data, so ButtonSelect can map the
            // clicked object back to the arrays.
            GUIRoll_Data data = m_buttons[i].gameObject.AddComponent<GUIRoll_Data>();
            data.index = i;

            m_mask_gc[i].gameObject.SetActive(false);
        }
        m_statusmask.SetActive(false);
        m_playmask.SetActive(false);

        m_result_text.gameObject.SetActive(true);
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    /// <summary>
    /// Starts a new round and sets the prize unit: for example, betCost 10 and betccount 2 give 10
    /// * 2 * 9 = 180. It also clears stage and score state, disables all six buttons, and hides the
    /// status board.
    /// </summary>
    public void ResetAllValue(int betccount)
    {
        betvalue = SangoController.Instance.betCost * betccount * 9;
        m_statusboard_gc.Active(0);
        m_AnimPlayer.Play(AnimPlayer.AnimClip.Idle, null);
        SetSym_black01(true);
        
        m_statusmask.SetActive(false);
        m_statusboard_gc.gameObject.SetActive(false);


        m_nowstage = -1;
        m_nowscore = 0;
        m_totalscore = 0;
        m_isendgame = false;

        for (int i = 0; i < m_stage_gc.Length; i++)
        {
            m_stage_gc[i].Active(0);
        }

        for (int i = 0; i < m_button_gc.Length; i++)
        {
            m_button_gc[i].Active(0);
            m_buttons[i].interactable = false;
        }

        if (SangoController.Instance.AutoPlay_BonusPlay())
        {
            m_playmask.SetActive(true);
        }
        else
        {
            m_playmask.SetActive(false);
        }

        // Calls the ready timeout directly rather than waiting 0.5 s in _StageReady_1, so the
        // first stage opens at once.
        StageReady_1_Timeout();

        AudioManager.instance.BGM_Change(BGM.BGM_Sango_flag,
            0.7f, true);
    }


    /// <summary>
    /// Clicks made outside the _Playing state are ignored.
    /// </summary>
    void ButtonClick(GameObject go)
    {
        if (NowUIState != ESangoUIState._Playing)
        {
            return;
        }
        ButtonSelect(go);
    }

    /// <summary>
    /// Records the pick, disables that button and shows the play mask, then plays the charge
    /// effect. The server request is only sent from AssembleEnd once that effect ends. The state
    /// stays _Playing until ServerResult changes it.
    /// </summary>
    void ButtonSelect(GameObject go)
    {
        if (NowUIState != ESangoUIState._Playing)
        {
            return;
        }
        GUIRoll_Data geted = go.GetComponent<GUIRoll_Data>();
        oldselect = geted.index;
        m_buttons[oldselect].interactable = false;

        m_statusmask.SetActive(false);
        m_statusboard_gc.gameObject.SetActive(false);
        m_playmask.SetActive(true);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flag_prepare_attack, false, 0, 0.8f);
        m_assemble.Play(()=> { AssembleEnd(null); });
    }

    /// <summary>
    /// Sends the pick to the server; the reply comes back through ServerResult, which reads
    /// oldselect, so oldselect must still hold this pick.
    /// </summary>
    void AssembleEnd(object oo)
    {
        
        SangoController.Instance.Server_Bonus_Flag(oldselect);

        m_flagheadeffect.SetActive(true);
    }


    /// <summary>
    /// Scores the pick. A SCORE flag pays betvalue times its rate. A WIN flag pays the sum of the
    /// SCORE flags behind the other five buttons. LOSE pays 0. Example: with betvalue 180, a WIN
    /// pick whose other buttons hide SCORE rates 2 and 3 gives 180*2 + 180*3 = 900.
    /// </summary>
    public void ServerResult(List<int> result, long score)
    {
        result_index = result;

        SGFlagGameSymbolInfo info = SGBasicBin.Instance.flagSymbolList[result_index[oldselect]];
        m_flagtype = info.getFlagType();

        
        m_nowscore = 0;

        if (m_flagtype == SGFlagGameSymbolType.SCORE)
        {
            m_nowscore = betvalue * info.getMultipleRate();
        }
        else if (m_flagtype == SGFlagGameSymbolType.WIN)
        {
            for (int i = 0; i < 6; i++)
            {
                if (i == oldselect)
                    continue;

                info = SGBasicBin.Instance.flagSymbolList[result_index[i]];

                if (info.getFlagType() == SGFlagGameSymbolType.SCORE)
                {
                    m_nowscore += betvalue * info.getMultipleRate();
                }
            }
        }
        
        m_totalscore += m_nowscore;



        // On a loss, the break effect and its sound start only when the attack animation
        // completes. Any other result plays the hit effect at once. The head switches to entry 1
        // for a loss and entry 2 otherwise.
        if (m_flagtype == SGFlagGameSymbolType.LOSE)
        {
            m_AnimPlayer.Play(AnimPlayer.AnimClip.Attack, () =>
            {
                m_attack_broke.Play(null);
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flag_lose_attack, false, 0, 0.8f);
            });
            m_flaghead.Active(1);
        }
        else
        {
            m_hit_ligt.Play(null);
            m_AnimPlayer.Play(AnimPlayer.AnimClip.Hit, null);
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flag_win_attack, false, 0, 0.8f);
            m_flaghead.Active(2);
        }

        // Starts the reveal delay; the next step runs in PlayingShowPhase1_Timeout.
        NowUIState = ESangoUIState._PlayingShowPhase1;
    }

    /// <summary>
    /// Returns the flag head to entry 0 and hides the effect that AssembleEnd turned on.
    /// </summary>
    void HeadReset()
    {
        m_flaghead.Active(0);
        m_flagheadeffect.SetActive(false);
    }


    /// <summary>
    /// Sets interactable on every button except exclude; -1 or any other index outside 0..5 affects
    /// all six.
    /// </summary>
    void SetAllButtonAble(bool isable, int exclude)
    {
        for (int i = 0; i < m_buttons.Length; i++)
        {
            if (i == exclude)
                continue;

            m_buttons[i].interactable = isable;
        }
    }

    /// <summary>
    /// Reveals what button index hid: group entry 1 with its prize text for SCORE, entry 2 for
    /// LOSE, entry 3 for WIN. Only the picked button gets its mask and the LOSE or WIN voice sound;
    /// the other buttons are revealed silently.
    /// </summary>
    void SetButtonState(int index)
    {
        SGFlagGameSymbolInfo info = SGBasicBin.Instance.flagSymbolList[result_index[index]];
        SGFlagGameSymbolType type = info.getFlagType();
        if (index == oldselect)
        {
            m_mask_gc[oldselect].gameObject.SetActive(true);
        }
        if (type == SGFlagGameSymbolType.SCORE)
        {
            m_button_gc[index].Active(1);
            m_texts[index].text = (info.getMultipleRate() * betvalue).ToString();
            
        }
        else if (type == SGFlagGameSymbolType.LOSE)
        {
            m_button_gc[index].Active(2);

            if (index == oldselect)
            {
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flag_lose_attack_word, false, 0, 0.8f);
            }
        }
        else if (type == SGFlagGameSymbolType.WIN)
        {
            m_button_gc[index].Active(3);
            if (index == oldselect)
            {
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flag_win_word, false, 0, 0.8f); 
            }
        }
    }







    /// <summary>
    /// Opens a stage for picking. Under autoplay it restarts the autoplay timer and leaves the play
    /// mask up; otherwise it hides the mask. It then resets the board to entry 0, clears all
    /// reveals, re-enables all six buttons and enters _Playing.
    /// </summary>
    void SetStagePlaying()
    {
        if (SangoController.Instance.AutoPlay_BonusPlay())
        {
            m_autoplay_timer.ReStart();
        }
        else
        {
            m_playmask.SetActive(false);
        }

        m_statusboard_gc.gameObject.SetActive(true);
        m_statusmask.SetActive(false);
        m_statusboard_gc.Active(0);
        SetSym_black01(true);
        for (int i = 0; i < 6; i++)
        {
            m_button_gc[i].Active(0);
            m_buttons[i].interactable = true;
        }

        // oldselect is -1 only if this instance has never had a pick.
        if (oldselect != -1)
        {
            m_mask_gc[oldselect].gameObject.SetActive(false);
        }

        m_result_text.text = string.Empty;
        NowUIState = ESangoUIState._Playing; 
    }




    /// <summary>
    /// Arms the autoplay pick 2 s ahead before the stage opens; SetStagePlaying then restarts that
    /// timer.
    /// </summary>
    void StageReady_1_Timeout()
    {
        if (SangoController.Instance.AutoPlay_BonusPlay())
        {
            m_autoplay_timer.ResetTimeActive(2f, AutoPlayUpdate);
        }

        SetStagePlaying();        
    }

    void Playing_Timeout()
    {
    }

    void PlayingShowPhase1_Timeout()
    {
        // The state is set first, so its 2 s timer runs while the board and the six reveals below
        // are on screen.
        NowUIState = ESangoUIState._PlayingShowPhase2;
        SGFlagGameSymbolInfo info = SGBasicBin.Instance.flagSymbolList[result_index[oldselect]];

        m_statusboard_gc.gameObject.SetActive(true);
        m_statusmask.SetActive(true);
        SetSym_black01(false);

        // The board shows entry 1 for SCORE and entry 3 for WIN, each with the pick's prize. Entry
        // 2 marks a LOSE, ends the round and stops the music.
        if (m_flagtype == SGFlagGameSymbolType.SCORE)
        {                                    
            m_statusboard_gc.Active(1);
            m_result_text.text = m_nowscore.ToString();
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flag_number, false, 0, 0.8f);
        }
        else if (m_flagtype == SGFlagGameSymbolType.LOSE)
        {                       
            m_statusboard_gc.Active(2);
            m_isendgame = true;
            m_result_text.text = string.Empty;
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flag_lose, false, 0, 0.8f);
            AudioManager.instance.BGM_Change(BGM.BGM_Stop, 0.8f, true); 
        }
        else if (m_flagtype == SGFlagGameSymbolType.WIN)
        {                       
            m_statusboard_gc.Active(3);
            m_result_text.text = m_nowscore.ToString();
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flag_winall, false, 0, 0.8f);
        }


        for (int i = 0; i < 6; i++)
        {
            SetButtonState(i);
        }

        // Only a pick that is not LOSE clears a stage. m_nowstage goes from -1 to 0 on the first
        // clear, and reaching 4 on the fifth ends the round, so index 4 is the last m_stage_gc
        // entry used.
        if (m_isendgame == false)
        {
            m_nowstage++;
            if (m_nowstage >= (4))
            {
                m_isendgame = true;

                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_flag_win_word, false, 0, 0.8f);
            }

            GameObject go = m_stage_gc[m_nowstage].Active(1);
            // The new stage marker drops in from 30 units above over 0.1 s.
            go.transform.localPosition = new Vector3(0, 30, 0);

            go.transform.DOLocalMoveY(0, 0.1f);
        }
    }

    /// <summary>
    /// Puts the character back to idle unless the pick lost, then goes to Enter_EndReady either
    /// way.
    /// </summary>
    void PlayingShowPhase2_Timeout()
    {
        if (m_flagtype != SGFlagGameSymbolType.LOSE)
        {
            m_AnimPlayer.Play(AnimPlayer.AnimClip.Idle, null);
            Enter_EndReady(null);
        }
        else
        {
            Enter_EndReady(null);
        }
    }

    /// <summary>
    /// When the round is over, waits 2 s in _EndReady and sets HotKeyManager.CloseSystemHotKey to
    /// false; otherwise it clears the head and opens the next stage at once.
    /// </summary>
    void Enter_EndReady(object go)
    {
        if (m_isendgame)
        {
            NowUIState = ESangoUIState._EndReady;
            HotKeyManager.CloseSystemHotKey = false;
        }
        else
        {
            HeadReset();
            SetStagePlaying();
        }
    }

    /// <summary>
    /// Shows the round total on board entry 4, then waits 2 s in _ShowResult.
    /// </summary>
    void EndReady_Timeout()
    {
        HeadReset();
        m_statusmask.SetActive(true);
        m_statusboard_gc.Active(4);
        SetSym_black01(false);
        m_result_text.text = m_totalscore.ToString();
        NowUIState = ESangoUIState._ShowResult;

        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_clearing_word, false, 0, 0.8f);
    }

    void ShowResult_Timeout()
    {
        m_statusmask.SetActive(false);
        m_statusboard_gc.gameObject.SetActive(false);
        StageEnd_1_Timeout();
    }

    /// <summary>
    /// Hands control back through LeaveBonusFlag and sets _None, which arms no timer and so ends
    /// the chain.
    /// </summary>
    void StageEnd_1_Timeout()
    {
        SangoController.Instance.LeaveBonusFlag();
        NowUIState = ESangoUIState._None;
    }




    /// <summary>
    /// Slides the bars in from ±200 and fades the background in over m_uitimer.WaitTime. That value
    /// is read before the state change below re-arms the timer. The 0.5 s _StageReady_1 timeout
    /// then opens the first stage.
    /// </summary>
    public void EnterUIEffect()
    {
        UpBar.transform.localPosition = new Vector3(0, 200, 0);
        UpBar.transform.DOLocalMoveY(0, m_uitimer.WaitTime);

        DownBar.transform.localPosition = new Vector3(0, -200, 0);
        DownBar.transform.DOLocalMoveY(0, m_uitimer.WaitTime);

        DoTweenExtention.DOSetFadeInit(m_background, 0);
        DoTweenExtention.DOFadeIn(m_background, m_uitimer.WaitTime);

        NowUIState = ESangoUIState._StageReady_1;
    }

    /// <summary>
    /// Slides the bars out and fades the background; the 0.5 s _StageEnd_1 timeout then calls
    /// LeaveBonusFlag.
    /// </summary>
    public void LeaveUIEffect()
    {
        UpBar.transform.DOLocalMoveY(200, m_uitimer.WaitTime);
        DownBar.transform.DOLocalMoveY(-200, m_uitimer.WaitTime);
        DoTweenExtention.DOFadeOut(m_background, m_uitimer.WaitTime);


        NowUIState = ESangoUIState._StageEnd_1;
    }

    /// <summary>
    /// Autoplay always picks button 0, and only while a stage is open for picking.
    /// </summary>
    void AutoPlayUpdate()
    {
        if (NowUIState != ESangoUIState._Playing)
        {
            return;
        }

        ButtonSelect(m_buttons[0].gameObject);
    }

    /// <summary>
    /// true places the symbol low at 70% scale while picking; false places it at (8,4) at full size
    /// while the board shows a result.
    /// </summary>
    void SetSym_black01(bool ischooise)
    {
        if (ischooise)
        {
            m_sango_sym_black01.transform.localPosition = new Vector3(8,-190,0);
            m_sango_sym_black01.transform.localScale = Vector3.one * 0.7f;
        }
        else
        {
            m_sango_sym_black01.transform.localPosition = new Vector3(8,4,0);
            m_sango_sym_black01.transform.localScale = Vector3.one ;
        }
    }

    
}
