/*
 * Plays queued item and lottery-reward animations one at a time over the game, and shows a
 * separate button for cancelling a game card. Both queues share m_bAnimIsPlaying, so an entry of
 * either kind waits until the running one ends. Every play path ends in TimeUp, reached through a
 * timer, a control's callback or the card completion chain. TimeUp clears the flag and checks the
 * item queue before the lottery queue. When nothing is playing and both queues are empty, hideUI
 * unloads the UI object, unless m_bGameCardIsPlaying still holds it open between
 * OpenCancelGameCardBtn and CloseCancelGameCardBtn.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 道具動畫
/// </summary>
public class ItemAnimUI : UIBase
{
    #region 參數
    /// <summary>
    /// 幸運
    /// </summary>
    private GameObject m_goLucky = null;
    /// <summary>
    /// 拉霸喇叭靜音
    /// </summary>
    private GameObject m_goSpeakerSilence = null;
    /// <summary>
    /// 字
    /// </summary>
    private Text m_textInfo = null;
    /// <summary>
    /// 道具介紹
    /// </summary>
    private GameObject m_Mask = null;
    private GameObject m_Card = null;
    private ItemAnimInfoControl m_ItemInfoControl = null;
    private ItemAnimSpinControl m_ItemSpinControl = null;
    private ItemAnimLotteryControl m_ItemLotteryControl = null;
    private GameObject m_CancelGameCardBtn = null;
    private Image m_CancelGameCardBtn_Icon = null;

    /// <summary>
    /// 動畫播放等待Queue
    /// </summary>
    private Queue<ItemAnimData> m_qAnimEvent = new Queue<ItemAnimData>();

    /// <summary>
    /// 動畫播放等待Queue
    /// </summary>
    private Queue<LotteryItemContent> m_qLotteryAnimEvent = new Queue<LotteryItemContent>();
    
    /// <summary>
    /// 動畫播放旗標
    /// </summary>
    private bool m_bAnimIsPlaying = false;
    /// <summary>
    /// 遊戲卡動畫播放旗標
    /// </summary>
    private bool m_bGameCardIsPlaying = false;
    #endregion

    public ItemAnimUI() : base(Layer.Second) { }

    public override void init()
    {
        // Each lookup expects the child path to exist. If it is missing, Find returns null and the
        // following .gameObject or GetComponent call throws.
        m_goLucky = UIGameObject.transform.Find("root/Lucky").gameObject;
        m_goSpeakerSilence = UIGameObject.transform.Find("root/SpeakerSilence").gameObject;
        m_textInfo = UIGameObject.transform.Find("root/TextInfo/Text").GetComponent<Text>();
        m_Mask = UIGameObject.transform.Find("Mask").gameObject;
        m_Card = UIGameObject.transform.Find("Card").gameObject;
        m_ItemInfoControl = UIGameObject.transform.Find("ItemInfo").GetComponent<ItemAnimInfoControl>();
        m_ItemSpinControl = UIGameObject.transform.Find("SpinReward").GetComponent<ItemAnimSpinControl>();
        m_ItemLotteryControl = UIGameObject.transform.Find("LotteryReward").GetComponent<ItemAnimLotteryControl>();
        m_CancelGameCardBtn = UIGameObject.transform.Find("CancelGameCard").gameObject;
        // Stays hidden until OpenCancelGameCardBtn shows it.
        m_CancelGameCardBtn.SetActive(false);
        m_CancelGameCardBtn_Icon = m_CancelGameCardBtn.transform.Find("Image/Icon").GetComponent<Image>();
        // A click does not close the button here; it goes through
        // ItemBoxController.CloseCancelGameCardBtn.
        EventTriggerListener.Get(m_CancelGameCardBtn).onClick += CancelGameCardClick;
        ButtonEffectSoundListener.SetButtonSound(m_CancelGameCardBtn, EffectSound.UI_Page, EffectSound.UI_Choose);
    }

    /// <summary>
    /// 隱藏UI
    /// </summary>
    public override void hideUI()
    {
        //播放中
        if (m_bAnimIsPlaying || m_bGameCardIsPlaying)
            return;

        // Reached from both Check methods when both queues are empty, and from
        // CloseCancelGameCardBtn. While either flag is set, the early return makes the call do
        // nothing, so the last TimeUp or close call is the one that unloads.
        UIManager.instance.UnloadUIGObj(typeof(ItemAnimUI));
        base.hideUI();
    }

    public override void showUI()
    {
        base.showUI();
    }

    /// <summary>
    /// 處理事件
    /// </summary>
    /// <param name="evt"></param>
    /// <returns></returns>
    public override bool HandleEvent(GameEventArgs evt)
    {
        // Every event is reported as handled, and none is acted on.
        return true;
    }

    /// <summary>
    /// 加入道具動畫事件
    /// </summary>
    /// <param name="data"></param>
    public void AddAnimationEvent(ItemAnimData data)
    {
        m_qAnimEvent.Enqueue(data);
        // If an animation is already running, the check does nothing and the entry waits until
        // TimeUp.
        CheckAnimEventPlay();
    }

    /// <summary>
    /// 加入Clover道具動畫事件
    /// </summary>
    /// <param name="data"></param>
    public void AddLotteryAnimationEvent(LotteryItemContent data)
    {
        m_qLotteryAnimEvent.Enqueue(data);
        CheckLotteryAnimEventPlay();
    }

    private void CheckLotteryAnimEventPlay()
    {
        // The flag is the same one item animations use, so a lottery entry never starts while an
        // item animation runs, and the reverse.
        if ((!m_bAnimIsPlaying) && (m_qLotteryAnimEvent.Count != 0))
        {
            //尚有道具可供播放動畫
            if (m_qLotteryAnimEvent.Count != 0)
            {
                // The flag is set before playing, so AddAnimationEvent or AddLotteryAnimationEvent
                // calls made during playback only enqueue.
                m_bAnimIsPlaying = true;
                LotteryItemContent LotteryItemData = m_qLotteryAnimEvent.Dequeue();

                //回傳道具無效
                if (LotteryItemData == null)
                {
                    // A null entry consumes its slot without playing; like a finished animation,
                    // TimeUp then plays the next queued entry, or hides the UI when none is left.
                    TimeUp(null);
                }
                else
                {
                    if (IsHide())
                        showUI();
                    LotteryRewardPlay(LotteryItemData);
                }
            }
        }
        else if ((!m_bAnimIsPlaying) && (m_qAnimEvent.Count == 0) && (m_qLotteryAnimEvent.Count == 0))
        {
            // Runs only when neither queue has an entry and nothing is playing.
            hideUI();
        }
    }

    /// <summary>
    /// 檢查是否有動畫事件需要撥放
    /// </summary>
    private void CheckAnimEventPlay()
    {
        if ((!m_bAnimIsPlaying) && (m_qAnimEvent.Count != 0))
        {
            //尚有道具可供播放動畫
            if (m_qAnimEvent.Count != 0)
            {
                // Set before the lookup, because every branch below either starts a play path or
                // calls TimeUp, which clears it again.
                m_bAnimIsPlaying = true;
                ItemAnimData AnimData = m_qAnimEvent.Dequeue();
                ItemData itemData = null;

                if (AnimData != null)
                {
                    // Only the "Thank" ItemID yields null itemData (an unknown one gets a classId
                    // 9999 placeholder); that event is dropped the same way as a null entry.
                    itemData = ItemBoxController.Instance.GetItem(AnimData.ItemID);
                }

                //回傳道具無效
                if (itemData == null)
                {
                    TimeUp(null);
                }
                else
                {
                    if (IsHide())
                        showUI();
                    //播放抽獎動畫
                    if (AnimData.usecardplay)
                    {
                        // For card plays, SourcePlayerName is not used; spin rewards also ignore
                        // ItemValue.
                        if (AnimData.IsSpinReward)
                        {
                            SpinRewardPlay(itemData);
                        }
                        else
                        {
                            CardPlay(itemData, AnimData.ItemValue);
                        }
                    }
                    else
                    {
                        //取得道具動畫播放類型
                        string AnimationID = itemData.animationId;
                        //如果有動畫類型
                        if (!string.IsNullOrEmpty(AnimationID))
                        {
                            // Enum.Parse throws when the string is neither a member name nor a
                            // number of ItemAnimType.
                            ItemAnimType animType = (ItemAnimType)System.Enum.Parse(typeof(ItemAnimType), itemData.animationId);
                            string itemName = itemData.getItemName();

                            ItemPlay(animType, itemName, AnimData.SourcePlayerName);
                        }
                        else
                        {
                            // Items without an animation type are skipped silently, freeing the
                            // slot for the next queued entry.
                            TimeUp(null);
                        }
                    }


                }
            }
        }
        else if ((!m_bAnimIsPlaying) && (m_qAnimEvent.Count == 0) && (m_qLotteryAnimEvent.Count == 0))
        {
            hideUI();
        }
    }

    /// <summary>
    /// 播放道具動畫
    /// </summary>
    private void ItemPlay(ItemAnimType type, string itemName, string sSource)
    {
        GameObject go = null;
        EffectSound effectSound = EffectSound.None;
        float time = 0f;
        string sName = string.Empty;

        string sMyInfo = StringTable_AMFConfig.instance.GetString(21114);
        string sOtherInfo = StringTable_AMFConfig.instance.GetString(21113);

        // Only LUCKY and SPEAKERSILENCE assign go. Every other type, listed or not, reaches the
        // null check below and is ended at once through TimeUp.
        switch (type)
        {
            case ItemAnimType.LUCKY:
                go = m_goLucky;
                m_textInfo.transform.parent.gameObject.SetActive(true);
                effectSound = EffectSound.Play_JP;
                sName = itemName;
                break;
            case ItemAnimType.BOOM:
                break;
            case ItemAnimType.SPEAKERLOUD:
                break;
            case ItemAnimType.SPEAKERSILENCE:
                go = m_goSpeakerSilence;
                m_textInfo.transform.parent.gameObject.SetActive(true);
                effectSound = EffectSound.Card_Silence;
                sName = itemName;
                break;
            case ItemAnimType.SCRATCH:
                {
                    effectSound = EffectSound.Card_Scratch;
                }
                break;
            case ItemAnimType.SCRATCH_MONTH:
                {
                    effectSound = EffectSound.Card_Scratch_Month;
                }
                break;
        }

        if (go == null)
        {
            TimeUp(null);
            return;
        }

        //判斷是否為對自己的資訊
        if (sSource != User.instance.userData.NickName)
        {
            // sOtherInfo takes the source player as {0} and the item name as {1}; sMyInfo takes
            // only the item name as {0}.
            m_textInfo.text = string.Format(sOtherInfo, sSource, sName);
        }
        else
        {
            m_textInfo.text = string.Format(sMyInfo, sName);
        }

        //如果是喇叭里的沒有時間限制就關閉
        if (type == ItemAnimType.SPEAKERLOUD)
        {
            m_textInfo.transform.parent.gameObject.SetActive(false);
        }


        //檢查是否有動畫Component    
        go.SetActive(true);
        // Without an Animator, time stays 0, no sound plays, and the timer below fires with no
        // delay.
        Animator anim = go.GetComponent<Animator>();
        if (anim != null)
        {
            anim.enabled = true;
            RuntimeAnimatorController runtime = anim.runtimeAnimatorController;

            string animationName = string.Empty;
            //透過runtime取得動畫並且取得動畫時間
            if (runtime != null)
            {
                // The first clip's length becomes the wait time and its name the state to play. A
                // controller with no clips throws here, and a null controller leaves the name
                // empty and the time at 0.
                AnimationClip clip = runtime.animationClips[0];
                clip.legacy = false;
                time = clip.length;
                animationName = clip.name;
            }

            anim.Play(animationName);

            //播放音樂
            if (effectSound != EffectSound.None)
            {
                AudioManager.instance.EffectSound_Play(effectSound, false, 0f, 0.8f);
            }
        }

        // After the clip length, TimeUp hides Lucky, SpeakerSilence and the text panel, then moves
        // on to the next queued entry.
        TimerManager.instance.addEvent(time, TimeUp, 1, true, null);
    }

    /// <summary>
    /// 玩家獲得道具旋鈕版動畫
    /// </summary>
    /// <param name="itemData">道具</param>
    private void SpinRewardPlay(ItemData itemData)
    {
        m_textInfo.transform.parent.gameObject.SetActive(false);
        // The slot ends only when the spin control invokes this callback. Until then, both queues
        // wait.
        m_ItemSpinControl.SetInfo(itemData, () =>
        {
            TimeUp(null);
        });

    }

    /// <summary>
    /// 抽獎獎勵動畫
    /// </summary>
    /// <param name="itemData"></param>
    private void LotteryRewardPlay(LotteryItemContent itemData)
    {
        m_textInfo.transform.parent.gameObject.SetActive(false);
        // As with spin rewards, the queue advances only when the lottery control invokes the
        // callback.
        m_ItemLotteryControl.SetInfo(itemData, () =>
        {
            TimeUp(null);
        });
    }

    /// <summary>
    /// 玩家練卡動畫
    /// </summary>
    /// <param name="itemData"></param>
    /// <param name="itemValue"></param>
    private void CardPlay(ItemData itemData, int itemValue)
    {
        m_textInfo.transform.parent.gameObject.SetActive(false);
        m_ItemInfoControl.setInfo(itemData, itemValue);
        m_Mask.SetActive(true);
        // Turning the card off before on makes it activate again even when it is already active,
        // so its animation starts over for each card.
        m_Card.SetActive(false);
        m_Card.SetActive(true);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_RewardItem, false, 0f, 0.8f);
    }

    /// <summary>
    /// 練卡動畫播放結束事件
    /// </summary>
    public void CardPlayAnimationEvent()
    {
        // Ending is two steps: this shows the info panel, and its callback,
        // CardPlayCompleteCallBack, tears the card down and calls TimeUp.
        m_ItemInfoControl.activeInfo(true, CardPlayCompleteCallBack);
    }

    private void CardPlayCompleteCallBack()
    {
        m_ItemInfoControl.activeInfo(false, null);
        m_Card.SetActive(false);
        m_Mask.SetActive(false);
        TimeUp(null);
    }

    /// <summary>
    /// 時間到事件
    /// </summary>
    /// <param name="obj"></param>
    private void TimeUp(object obj)
    {
        m_goLucky.SetActive(false);
        m_goSpeakerSilence.SetActive(false);
        m_textInfo.transform.parent.gameObject.SetActive(false);
        m_bAnimIsPlaying = false;
        // Queued item entries take precedence: if one starts, the flag is set again and the
        // lottery check that follows does nothing.
        CheckAnimEventPlay();
        CheckLotteryAnimEventPlay();
    }

    /// <summary>
    /// 打開遊戲卡刪除點擊
    /// </summary>
    /// <param name="ItemData"></param>
    public void OpenCancelGameCardBtn(SSimpleItem ItemData)
    {
        // System hotkeys stay off until CloseCancelGameCardBtn turns them back on.
        HotKeyManager.CloseSystemHotKey = true;

        //啟動界面
        if (IsHide())
            showUI();

        // GetItem gives a classId 9999 placeholder for an unknown id (null only for "Thank"), and
        // the only caller opens this for an item it found in the table as a box key.
        var itemData = ItemBoxController.Instance.GetItem(ItemData.getItemId());

        // The star display on the button shows the item's refine level.
        m_CancelGameCardBtn.GetComponent<ItemCardStar>().SetLv(ItemData.getRefineLevel());
        //設置icon
        Sprite sprite = ItemBoxController.Instance.getItemIcon(itemData.iconId);
        // If no icon is found, the sprite from an earlier item stays.
        if (sprite != null)
        {
            m_CancelGameCardBtn_Icon.sprite = sprite;
        }

        // While this flag is set, hideUI cannot unload the UI, even after both animation queues
        // are empty.
        m_bGameCardIsPlaying = true;
        m_CancelGameCardBtn.SetActive(true);
    }

    /// <summary>
    /// 關閉遊戲卡刪除點擊
    /// </summary>
    public void CloseCancelGameCardBtn()
    {
        HotKeyManager.CloseSystemHotKey = false;
        m_CancelGameCardBtn.SetActive(false);
        // The flag is cleared before hideUI, so the UI unloads unless an animation is still
        // playing.
        m_bGameCardIsPlaying = false;
        hideUI();
    }

    /// <summary>
    /// 取消 遊戲卡且開始動畫
    /// </summary>
    private void CancelGameCardClick(object obj)
    {
        ItemBoxController.Instance.CloseCancelGameCardBtn(false, GlobalManager.m_Is3DPreload);
    }
}
