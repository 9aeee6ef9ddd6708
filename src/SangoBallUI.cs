/*
 * Runs a bonus pick game on a 3-by-5 grid of boxes. The player, or an autoplay timer, picks boxes
 * and the server's answer comes back through SetBox. Scores add to a running total until a
 * multiplier symbol or the fifteenth pick ends the round. The NowUIState setter is the stage
 * machine: entering a stage arms m_uitimer, and its callback moves on to the next stage, from
 * ready to playing, end, result and leaving through SangoController. oldindex allows only one
 * pending pick at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SangoBallUI : UIBase
{
    Transform m_board;
    Transform m_btns;
    Transform m_background;
    GameObject m_messagebar;
    GameObject m_Bonus_Ball_Result;

    Button m_PriszeBtn;
    Button m_IntroductionBtn;
    Text m_bonusaccumulate_text;
    Text m_result_text;
    Text m_resulttotal_text;
    Text m_seatid_text;

    /// <summary>
    /// The grids are indexed [row, column], with 3 rows and 5 columns.
    /// </summary>
    Image[,] m_items = new Image[3, 5];
    Button[,] m_buttons = new Button[3, 5];
    Text[,] m_scoretexts = new Text[3, 5];
    GameObject[,] m_chooses = new GameObject[3, 5];
    //temp data
    int oldindex = -1;

    GUIGroupControl m_pics;
    GUIGroupControl m_effects;
    Transform m_effect_parent;

    ESangoUIState m_nowuistate;
    CountTimerLevel1 m_uitimer;
    CountTimerLevel1 m_autoplay_timer;
    int m_selectcount;
    long m_nowtotalscore;


    /// <summary>
    /// Rate of the multiplier symbol that ended the round, or 0 if none was drawn.
    /// </summary>
    long m_multirate;
    public long GetScore { get { return m_nowtotalscore; } }

    ESangoUIState NowUIState
    {
        get { return m_nowuistate; }
        // Each timed stage resets m_uitimer with its length and next step: ready 0.5s then
        // playing, end 2s then result, result 2s then leave, end stage 0.5s then leave. Other
        // stages arm nothing.
        set
        {
            m_nowuistate = value;
            switch (m_nowuistate)
            {
                case ESangoUIState._StageReady_1:
                    m_uitimer.ResetTime(0.5f, StageReady_1_Timeout);
                    break;
                case ESangoUIState._EndReady:
                    m_uitimer.ResetTime(2f, EndStageing_Timeout);
                    break;
                case ESangoUIState._ShowResult:
                    m_uitimer.ResetTime(2f, ShowResult_Timeout);
                    break;
                case ESangoUIState._StageEnd_1:
                    m_uitimer.ResetTime(0.5f, StageEnd_1_Timeout);
                    break;

            }
        }
    }
    public SangoBallUI() : base(Layer.Last)
    {
    }

    public override void init()
    {
        m_board = UIGameObject.transform.Find("Board");
        m_btns = UIGameObject.transform.Find("Btns");
        m_background = UIGameObject.transform.Find("Background");

        m_messagebar = UIGameObject.transform.Find("Board/sango_msg_openX2X4X6gameover").gameObject;
        m_Bonus_Ball_Result = UIGameObject.transform.Find("Board/Bonus_Ball_Result").gameObject;

        SetButton("Btns/Btn_Prize", out m_PriszeBtn, SangoController.Instance.HistoryClick, EffectSound.Play_event_click);
        SetButton("Btns/Btn_Introduction", out m_IntroductionBtn, SangoController.Instance.IntroClick, EffectSound.Play_event_click);

        m_bonusaccumulate_text = UIGameObject.transform.Find("Btns/sango_ui_wall02/Txt_BonusAccumulate").gameObject.GetComponent<Text>();
        m_result_text = UIGameObject.transform.Find("Board/Bonus_Ball_Result/ScoreText").gameObject.GetComponent<Text>();
        m_resulttotal_text = UIGameObject.transform.Find("Board/Bonus_Ball_Result/TotalText").gameObject.GetComponent<Text>();

        m_seatid_text = UIGameObject.transform.Find("Btns/Txt_SeatID").gameObject.GetComponent<Text>();

        m_pics = UIGameObject.transform.Find("unvisible/BaseItems").gameObject.GetComponent<GUIGroupControl>();
        m_effects = UIGameObject.transform.Find("unvisible/Effects").gameObject.GetComponent<GUIGroupControl>();

        m_effect_parent = UIGameObject.transform.Find("Board/Boxes");

        // The scene box 00 is the template: it becomes box 0, and the other 14 are cloned from it.
        GameObject b_orginal = UIGameObject.transform.Find("Board/Boxes/00").gameObject;
        GameObject b = null;

        int symbolindex = 0;

        Vector3 oldpos = b_orginal.transform.localPosition;
        Vector3 newpos = Vector3.zero;

        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                if (symbolindex == 0)
                {
                    b = b_orginal;
                }
                else
                {
                    b = GameObject.Instantiate(b_orginal);
                    b.transform.SetParent(b_orginal.transform.parent);
                    b.transform.localScale = Vector3.one;
                }
                // Columns step 164 to the right and rows 144 down from the template; row 1, column
                // 2 gets index 7 and sits at +328, -144.
                newpos.x = oldpos.x + 164 * j;
                newpos.y = oldpos.y - 144 * i;
                b.transform.localPosition = newpos;

                GUIRoll_Data data = b.GetComponent<GUIRoll_Data>();
                if (data == null)
                    data = b.AddComponent<GUIRoll_Data>();
                // SelectBox sends this index to the server, and SetBox gets it back as
                // selectindex.
                data.index = symbolindex;
                data.transform.name = "box" + symbolindex.ToString();

                m_items[i, j] = b.transform.Find("Item").GetComponent<Image>();
                m_buttons[i, j] = b.transform.Find("sango_ui_box").GetComponent<Button>();
                m_scoretexts[i, j] = b.transform.Find("ScoreText").GetComponent<Text>();
                m_chooses[i, j] = b.transform.Find("sango_choose").gameObject;
                AddButtonEvent(m_buttons[i, j].gameObject, BoxClick);

                symbolindex++;
            }
        }

        m_uitimer = UIGameObject.AddComponent<CountTimerLevel1>();
        m_autoplay_timer = UIGameObject.AddComponent<CountTimerLevel1>();
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public void ResetAllValue()
    {
        m_selectcount = 0;
        m_nowtotalscore = 0;
        m_nowtotalscore = 0;
        m_multirate = 0;

        m_seatid_text.text = User.instance.seatData.CurrentSeatData.getMachineid().ToString();

        m_messagebar.SetActive(true);
        m_Bonus_Ball_Result.SetActive(false);
        m_Bonus_Ball_Result.transform.localPosition = Vector3.zero;
        m_bonusaccumulate_text.text = "0";

        // The history and intro buttons are disabled while autoplay runs.
        m_PriszeBtn.interactable = !SangoController.Instance.AutoPlay_BonusPlay();
        m_IntroductionBtn.interactable = !SangoController.Instance.AutoPlay_BonusPlay();

        for (int i = 0; i < 3; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                m_items[i, j].transform.parent.DOSetFadeInit(255);
                m_buttons[i, j].interactable = true;
                m_scoretexts[i, j].text = string.Empty;
                m_items[i, j].gameObject.SetActive(false);
                m_chooses[i, j].SetActive(true);
            }
        }

        // Enters playing at once rather than waiting for the ready timer, and schedules autoplay
        // picks when autoplay is on.
        StageReady_1_Timeout();

        AudioManager.instance.BGM_Change(BGM.BGM_Sango_ball);

    }

    void BoxClick(GameObject go)
    {
        if (NowUIState != ESangoUIState._Playing)
            return;
        if (SangoController.Instance.AutoPlay_BonusPlay())
            return;

        SelectBox(go);

    }

    void SelectBox(GameObject go)
    {
        // Ignores picks while an earlier one awaits the server; SetBox clears the guard.
        if (oldindex != -1)
            return;

        // Both the box button and the item image are children of the box, so the index is read
        // from the parent.
        GUIRoll_Data data = go.transform.parent.GetComponent<GUIRoll_Data>();
        oldindex = data.index;

        SangoController.Instance.Server_Bonus_Ball(data.index);

    }

    /// <summary>
    /// Applies the server's result for one pick: selectindex is the box, symbolindex an entry in
    /// the ball symbol list, and score the value won.
    /// </summary>
    public void SetBox(int selectindex, int symbolindex, long score)
    {
        oldindex = -1;

        //get data;
        SGBallGameSymbolInfo syinfo = SGBasicBin.Instance.getBallSymbolList()[symbolindex];

        m_selectcount++;
        // Index 7 gives column 2 and row 1, matching the layout built in init.
        int i = selectindex % 5;
        int j = selectindex / 5;

        m_buttons[j, i].interactable = false;
        m_chooses[j, i].SetActive(false);


        // Fifteen picks open every box and end the round.
        if (m_selectcount == 15)
        {
            NowUIState = ESangoUIState._EndReady;
        }

        // Type 1 is a multiplier: it scales the total and ends the round at once. With 200
        // collected and rate 3, the total becomes 600.
        if (syinfo.getType() == 1)
        {
            m_multirate = syinfo.getMultipleRate();
            m_nowtotalscore = m_nowtotalscore * m_multirate;
            m_scoretexts[j, i].text = "*" + m_multirate.ToString();
            m_items[j, i].gameObject.SetActive(false);
            m_messagebar.gameObject.SetActive(true);
            NowUIState = ESangoUIState._EndReady;

            Seteffect("explore2", m_items[j, i]);

            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_nightpearl_end, false);

        }
        else
        {
            // Any other symbol adds its score to the total.
            m_nowtotalscore = m_nowtotalscore + score;
            m_scoretexts[j, i].text = score.ToString();
            Seteffect("explore1", m_items[j, i]);

            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_nightpearl_wood, false);
        }

        m_items[j, i].gameObject.SetActive(true);
        m_items[j, i].sprite = GetSprite(syinfo.getImageId());

        m_bonusaccumulate_text.text = m_nowtotalscore.ToString();
    }

    /// <summary>
    /// Enters play; in autoplay the first pick comes one second later.
    /// </summary>
    void StageReady_1_Timeout()
    {
        NowUIState = ESangoUIState._Playing;

        if (SangoController.Instance.AutoPlay_BonusPlay())
        {
            m_autoplay_timer.ResetTime(1f, AutoPlayUpdate);
        }

    }

    void EndStageing_Timeout()
    {
        NowUIState = ESangoUIState._ShowResult;

        m_Bonus_Ball_Result.gameObject.SetActive(true);
        m_Bonus_Ball_Result.transform.DOSetFadeInit(255);

        // The base shown is the total divided by the rate, so 600 with rate 3 reads "200*3" and
        // then "=600"; without a multiplier only the total line is filled, and no division by zero
        // occurs.
        if (m_multirate != 0)
        {
            m_result_text.text = (m_nowtotalscore / m_multirate).ToString() + "*" + m_multirate.ToString();
        }
        else
        {
            m_result_text.text = string.Empty;
        }

        m_resulttotal_text.text = "=" + m_nowtotalscore.ToString();

        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_clearing_word, false);

    }

    void ShowResult_Timeout()
    {
        // Leaves through the same step as the end stage.
        StageEnd_1_Timeout();
    }

    void StageEnd_1_Timeout()
    {
        NowUIState = ESangoUIState._None;
        SangoController.Instance.LeaveBonusBall();
    }

    void AutoPlayUpdate()
    {
        // Returning before ReStart ends the autoplay loop once play stops or autoplay is turned
        // off.
        if (NowUIState != ESangoUIState._Playing)
            return;
        if (SangoController.Instance.AutoPlay_BonusPlay() == false)
            return;

        // Picks go column by column, top to bottom: pick 4 is column 1, row 1. m_selectcount grows
        // only in SetBox, so a tick during a pending request leaves the same box for the next
        // tick.
        int i = m_selectcount / 3;
        int j = m_selectcount % 3;
        SelectBox(m_items[j, i].gameObject);
        m_autoplay_timer.ReStart();
    }

    public void EnterUIEffect()
    {
        // The stage is set first so that m_uitimer is reset before its WaitTime is read as the
        // length of the slide and fade tweens.
        NowUIState = ESangoUIState._StageReady_1;

        m_board.localPosition = new Vector3(0, -100, 0);
        m_board.DOSetFadeInit(0);
        m_board.DOLocalMoveY(0, m_uitimer.WaitTime);
        m_board.DOFadeIn(m_uitimer.WaitTime);

        m_btns.localPosition = new Vector3(0, -200, 0);
        m_btns.DOLocalMoveY(0, m_uitimer.WaitTime);

        m_background.DOSetFadeInit(0);
        m_background.DOFadeIn(m_uitimer.WaitTime);

        SangoController.Instance.Mainstageui.GameInfoEnter(null, m_uitimer.WaitTime);
    }

    public void LeaveUIEffect()
    {
        // Arms the 0.5s end stage, after which control goes back to SangoController; the slide and
        // fade reuse that length.
        NowUIState = ESangoUIState._StageEnd_1;

        m_board.DOLocalMoveY(-100, m_uitimer.WaitTime);
        m_board.DOFadeOut(m_uitimer.WaitTime);

        m_btns.DOLocalMoveY(-200, m_uitimer.WaitTime);
        m_background.DOFadeOut(m_uitimer.WaitTime);

        SangoController.Instance.Mainstageui.GameInfoLeave(null, m_uitimer.WaitTime);

    }

    /// <summary>
    /// Linear search by object name in the hidden sprite group; returns null when no name matches.
    /// </summary>
    Sprite GetSprite(string name)
    {
        for (int i = 0; i < m_pics.m_gameobjects.Count; i++)
        {
            if (m_pics.m_gameobjects[i].name == name)
                return m_pics.m_gameobjects[i].GetComponent<Image>().sprite;
        }
        return null;
    }

    /// <summary>
    /// Spawns a copy of every effect template with this name at the box that holds the image.
    /// </summary>
    void Seteffect(string name, Image value)
    {
        for (int i = 0; i < m_effects.m_gameobjects.Count; i++)
        {
            if (m_effects.m_gameobjects[i].name == name)
            {
                GameObject temp = GameObject.Instantiate<GameObject>(m_effects.m_gameobjects[i]);

                temp.transform.SetParent(m_effect_parent);
                // The effect and the box share the Boxes parent, so the box's local position can
                // be reused, shifted -300 on z.
                temp.transform.localPosition = value.transform.parent.localPosition + new Vector3(0, 0, -300);
                temp.transform.localScale = Vector3.one;

                // Each copy is destroyed after its particle system's main duration, so the
                // template must carry a ParticleSystem.
                GameObject.Destroy(temp, temp.GetComponent<ParticleSystem>().main.duration);
            }
        }
    }
}
