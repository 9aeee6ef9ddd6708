/*
 * Drives the five-day reward panel. It builds DOTween animations for the progress bars and the
 * bouncing reward icons, and repaints gold amounts, claimed states, day markers and button
 * availability whenever the controller pushes a ViewData. A click sends the day number through
 * DailyRewardUIController; a successful reply rebuilds the ViewData and calls UpdateView again.
 * Bar fills animate only the progress gained since the last view, which is tracked in a
 * PlayerPrefs key scoped by the account key that init reads.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UI.DailyReward;

public class DailyRewardUI : UIBase
{
    #region parameters
    /// <summary>
    /// Built by DailyRewardUIController.CreateViewData. receiveCount is claimed plus claimable
    /// rewards and RewardIsReceive is the claimed count. aniNowIndex is the next day to claim, 4
    /// once five are claimed and -1 beyond that. receiveds holds five flags, true for each claimed
    /// day.
    /// </summary>
    public struct ViewData
    {
        public int[] verifyGolds;
        public int[] purchaseGolds;
        public int aniNowIndex;
        public int receiveCount;
        public bool[] receiveds;
        public int RewardIsReceive;
    }
    private DailyRewardUIViewModel _model
    {
        get
        {
            return this.UIGameObject.GetComponent<DailyRewardUIViewModel>();
        }
    }

    private UI.DailyReward.DailyRewardUIController controller
    {
        get
        {
            return UI.DailyReward.DailyRewardUIController.instance;
        }
    }

    //Button
    private Button m_LuckCard;
    private Button[] m_BtnDailyRewards = new Button[4];
    /// <summary>
    /// Number of bars left in the current animation chain; NextBar starts another bar only while
    /// this is above 1, and decrements it each time.
    /// </summary>
    private int DailyBartimes = 0;
    private string Accountkey;

    #endregion

    #region override methods
    public DailyRewardUI() : base(Layer.Third) { }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public override void init()
    {

   // The account key scopes the DailyRewardWatch PlayerPrefs entry used by Barcheck, so progress
   // already shown to one account is not treated as seen for another.
   Accountkey = PlayerPrefs.GetString("AccountKey");
     
        this._model.btnClose.onClick.AddListener(hideUI);
        this._model.Blackmask.onClick.AddListener(hideUI);
        this.ButtonInit();
        this.hideUI();
        this.TweenInit();
        this.BarSeqInit();
        var Tips = UIGameObject.transform.Find("Tips").GetComponent<Text>();
        if (Tips != null)
        {
            Tips.text = StringTable_AMFConfig.instance.GetString(22007);
        }
    }

    public override void hideUI()
    {
        // Empties every bar and moves its particle back to the local origin, so the next open
        // starts from a blank track before Barcheck refills finished bars.
        for (int i = 0; i < _model.bars.Count; i++)
        {
            Bar[i].Rewind();
            _model.bars[i].image.fillAmount = 0;
            _model.bars[i].particle.transform.localPosition = new Vector3(0, 0, 0);
        }

        HotKeyManager.Escmanger.Remove(hideUI);
        base.hideUI();
    }

    public override void showUI()
    {
        base.showUI();

        HotKeyManager.Escmanger.Add(hideUI);

       this.BarSeqInit();
    }

    #endregion


    /// <summary>
    /// One sequence per progress bar, rebuilt by BarSeqInit; rewardeffect bounces the four daily
    /// icons and rewardfinalday the day-five luck card.
    /// </summary>
    private Sequence[] Bar = new Sequence[4];
    private Tween[] rewardeffect = new Tween[4];//每日獎勵上面動畫
    private Tween rewardfinalday;
    private void BarSeqInit()
    {

    for (int i = 0; i < _model.bars.Count; i++)
    {
        // Each sequence waits 0.5 s, then fills the bar to 1 over 1 s while its particle slides to
        // local x 135, for 1.5 s in total. Rewind leaves it paused at the start until BarPlay.
        Bar[i] = DOTween.Sequence();
        Bar[i].Append(_model.bars[i].image.DOFillAmount(1, 1));
        Bar[i].Join(_model.bars[i].particle.transform.DOLocalMoveX(135, 1));
        Bar[i].PrependInterval(0.5f);
        Bar[i].Rewind();
        }

    }
    //進度條Play
    public void BarPlay(int index)
    {
    // Registering NextBar as the completion callback chains the bars: with DailyBartimes 3 and
    // index 1, bars 1, 2 and 3 play in turn, and the chain stops when the counter reaches 1.
    Bar[index].OnComplete(() => { NextBar(index); });
    Bar[index].Play();
    _model.bars[index].particle.GetComponent<ParticleSystem>().Play();
    Debuger.Log("PLayindex" + index);
    }

    //進度條管理器
    private void NextBar(int index)
    {
        Debuger.Log("NextBar:" + index);
        Debuger.Log("DailyBartimes:" + DailyBartimes);
        if (DailyBartimes > 1)
        {
            BarPlay(index + 1);
            Debuger.Log("Barplay:" + (index + 1));
            DailyBartimes--;
        }
    }


    #region private methods

    private void TweenInit()
    {
        for (int i = 0; i < _model.rewards.Count; i++)
        {
            // Even-indexed icons bob 15 units down and odd ones 15 up, 0.2 s each way, in an
            // endless yoyo, so neighbouring icons move in opposite directions. Rewind parks each
            // one until SetNowAnimation plays it.
            if (i == 0 || i == 2)
            {
                rewardeffect[i] = _model.rewards[i].rectTransform.DOAnchorPos(new Vector2(_model.rewards[i].rectTransform.anchoredPosition.x, _model.rewards[i].rectTransform.anchoredPosition.y - 15), 0.2f).SetLoops(-1, LoopType.Yoyo);
            }
            else if (i == 1 || i == 3)
            {
                rewardeffect[i] = _model.rewards[i].rectTransform.DOAnchorPos(new Vector2(_model.rewards[i].rectTransform.anchoredPosition.x, _model.rewards[i].rectTransform.anchoredPosition.y + 15), 0.2f).SetLoops(-1, LoopType.Yoyo);
            }
            rewardeffect[i].Rewind();
        }
        rewardfinalday = _model.RewardLuckCard.GetComponent<RectTransform>().DOAnchorPos(new Vector2(_model.RewardLuckCard.GetComponent<RectTransform>().anchoredPosition.x, _model.RewardLuckCard.GetComponent<RectTransform>().anchoredPosition.y - 15), 0.2f).SetLoops(-1, LoopType.Yoyo);
        rewardfinalday.Rewind();

    }
    private void ButtonInit()
    {
        for (int i = 0; i < _model.rewards.Count; i++)
        {
            SetButton(_model.rewards[i].gameObject, out m_BtnDailyRewards[i], SendRewardRequest, EffectSound.Play_event_click);
        }
        SetButton(_model.RewardLuckCard, out m_LuckCard, SendRewardRequest, EffectSound.Play_event_click);
    }

    public void UpdateView(DailyRewardUI.ViewData data)
    {
        // Order matters: the sequences are rebuilt before Barcheck plays them, and click handlers
        // are wired after SetRewardStatus has set each button's state.
        BarSeqInit();
        this.SetGoldAmount(data);
        this.SetRewardStatus(data);
        this.SetNowAnimation(data);
        Barcheck(data);
        ButtonInit();
    }

    private void Barcheck(DailyRewardUI.ViewData data)
    {
        // On the first check for this account, the stored value is seeded with the claimed count
        // so that already-claimed progress is not replayed.
        if (PlayerPrefs.GetInt("DailyRewardWatch" + Accountkey,0) == 0 && data.RewardIsReceive != 0)
        {

            PlayerPrefs.SetInt("DailyRewardWatch" + Accountkey, data.RewardIsReceive);
        }
      
        for (int i = 0; i < _model.bars.Count; i++)
        {

            // Bars below the stored value minus 1 are shown full at once; with a stored value of
            // 3, bars 0 and 1 are full and the rest are empty.
            if (i < PlayerPrefs.GetInt("DailyRewardWatch" + Accountkey, 0) - 1)
            {
                _model.bars[i].image.fillAmount = 1;
            }
            else
            {
                _model.bars[i].image.fillAmount = 0;
            }
        }

        // Animates only when rewards are claimable and receiveCount has grown past the stored
        // value. For example, stored 2 and receiveCount 4 give DailyBartimes 2, so BarPlay(1) runs
        // bars 1 and 2.
        if (controller.process.rewardInfo.purchaseReward > 0 && data.receiveCount > PlayerPrefs.GetInt("DailyRewardWatch" + Accountkey, 0))
        {
            if (PlayerPrefs.GetInt("DailyRewardWatch" + Accountkey, 0) == 0)
            {
                // With nothing stored, the claimed count (at least 1) is the starting point, so
                // receiveCount 3 with nothing claimed gives 2 bars starting at bar 0.
                DailyBartimes = data.receiveCount - Mathf.Max(data.RewardIsReceive, 1);
            }
            else
            {
                DailyBartimes = data.receiveCount - PlayerPrefs.GetInt("DailyRewardWatch" + Accountkey, 0);

            }

            if (data.receiveCount == 1)
            {
                DailyBartimes = 0;
            }

            if (DailyBartimes > 0)
            {
            if (PlayerPrefs.GetInt("DailyRewardWatch" + Accountkey, 0) != 0)
                {
                    this.BarPlay(PlayerPrefs.GetInt("DailyRewardWatch" + Accountkey, 0) - 1);
                }
                else
                {

                    if ((data.RewardIsReceive - 1) < 0)
                    {
                        this.BarPlay(0);
                    }
                    else
                    {
                        this.BarPlay(data.RewardIsReceive - 1);
                    }

                }

        }

        // Records the new receiveCount so the next UpdateView animates only later progress; this
        // runs only inside the claimable-and-grown branch.
        PlayerPrefs.SetInt("DailyRewardWatch" + Accountkey, data.receiveCount);
        }

    }

    private void SetNowAnimation(DailyRewardUI.ViewData data)
    {
        // Covers indices 0 to 3, and also -1 once all five are claimed; with -1 no icon matches,
        // so every daily bounce and highlight is switched off.
        if (data.aniNowIndex < 4)
        {   //第0~3天
            for (int a = 0; a < _model.rewards.Count; a++)
            {
                // Only the next day to claim bounces and shows its effect, and only if it is
                // reachable, meaning receiveCount is at least its day number.
                if (a == data.aniNowIndex && !data.receiveds[a] && data.receiveCount >= data.aniNowIndex+1)
                {
                    rewardeffect[a].Play();
                    _model.days[a].effect.SetActive(true);
                }
                else
                {
                    rewardeffect[a].Rewind();
                    _model.days[a].effect.SetActive(false);
                }
            }
        }
        // 第五天
        else if (data.aniNowIndex == 4)
        {
            for (int a = 0; a < _model.rewards.Count; a++)
            {
                rewardeffect[a].Rewind();
                _model.days[a].effect.SetActive(false);
            }

            if (!data.receiveds[4] && data.receiveCount == 5)
            {
                rewardfinalday.Play();
                _model.days[4].effect.SetActive(true);
            }
            else
            {
                rewardfinalday.Rewind();
                _model.days[4].effect.SetActive(false);
            }
        }
    }

    private void SetGoldAmount(DailyRewardUI.ViewData data)
    {
        for (int i = 0; i < _model.rewards.Count; i++)
        {
            _model.rewards[i].Reward_Money.text = data.purchaseGolds[i].ToString();
        }

    }    

#endregion

#region Events

	public Transform currentclick;
    private void SendRewardRequest(GameObject go)
    {
        currentclick = go.transform;
        if (!GameManager.instance.IsPlayingInBetState())
        {
            // The day number is the widget's 1-based position in ListRewards; the luck card is
            // forced to day 5 by its object name.
            int day = _model.ListRewards.IndexOf(go) + 1;
            if(go.name=="RewardLuckCard"){
                day = 5;
            }

            controller.SendDailyReward(day);
        }
        else
        {
            MessageBoxUI ui = (MessageBoxUI)UIManager.instance.GetUI<MessageBoxUI>();
            ui.ShowCustomWindow(StringTable_AMFConfig.instance.GetString(22005), MessageBoxType.BOX_Custom_1btn,
                StringTable_AMFConfig.instance.GetString(22006), string.Empty, bAutoClose: true, AutoTime: 7f);
        }
    }

    #endregion

    #region SetStatus

    private void SetRewardStatus(DailyRewardUI.ViewData data)
    {
        SetRewardItemStatus(data);
        SetDaysStatus(data);
    }

    private void SetDaysStatus(DailyRewardUI.ViewData data)
    {
        for (int i = 0; i < _model.days.Count; i++)
        {
            // Days below receiveCount use sprite 1 and later days use sprite 0; day five always
            // ends up with sprite 2, which overrides both.
            if (i < data.receiveCount)
                _model.days[i].image.sprite = _model.daySprites[1];
            else
                _model.days[i].image.sprite = _model.daySprites[0];

            if (i == 4)
                _model.days[i].image.sprite = _model.daySprites[2];
        }
    }

    private void SetRewardItemStatus(DailyRewardUI.ViewData data)
    {
        for (int i = 0; i < _model.rewards.Count; i++)
        {
            if (data.receiveds[i])
            {
                _model.rewards[i].gameObject.GetComponent<Image>().sprite = _model.rewardgray;
                _model.rewards[i].coin.GetComponent<Image>().sprite = _model.coingray;
                _model.rewards[i].Reward_Money.font = _model.fontGray;
                _model.rewards[i].Reward_get.SetActive(true);
                _model.rewards[i].gameObject.GetComponent<Button>().interactable = false;
                rewardeffect[0].Rewind();
            }
            else
            {
                _model.rewards[i].gameObject.GetComponent<Image>().sprite = _model.rewardnormal;
                _model.rewards[i].coin.GetComponent<Image>().sprite = _model.coinnormal;
                _model.rewards[i].Reward_Money.font = _model.fontNormal;
                _model.rewards[i].Reward_get.SetActive(false);

	            // An unclaimed reward is made clickable only if it is the next day to claim and
	            // claims remain; otherwise its interactable state is left as it was.
	            if(i == data.aniNowIndex && controller.process.rewardInfo.purchaseReward>0)
                {
                this._model.rewards[i].gameObject.GetComponent<Button>().interactable = true;
            }

            }
        }

        // The luck card is tinted rather than given new sprites; child 0 is its text and child 1
        // is the element shown once day five is claimed.
        if (data.receiveds[4])
        {
            _model.RewardLuckCard.GetComponent<Image>().color = Color.gray;
            _model.RewardLuckCard.transform.GetChild(0).GetComponent<Text>().color = _model.LuckCardGrayColor;
            _model.RewardLuckCard.GetComponent<Button>().interactable = false;
            _model.RewardLuckCard.transform.GetChild(1).gameObject.SetActive(true);
        }
        else
        {
            _model.RewardLuckCard.GetComponent<Image>().color = Color.white;
            _model.RewardLuckCard.transform.GetChild(0).GetComponent<Text>().color = _model.LuckCardTextColor;
            _model.RewardLuckCard.transform.GetChild(1).gameObject.SetActive(false);
            if(data.aniNowIndex==4)
            {
                this._model.RewardLuckCard.GetComponent<Button>().interactable = true;
            }
        }

    }

    #endregion
}
