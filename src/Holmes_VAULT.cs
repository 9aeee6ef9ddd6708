/*
 * Runs a bonus vault game of up to five rounds of box picks followed by one door pick, all driven
 * by stage data from the server result. Box values are read in order from the current stage's
 * block list by ClickCount, so the value shown depends on how many boxes were opened, not on which
 * box was clicked. BonusPlay waits until there are three alarms, five keys or isEnd, then plays
 * the door or alarm ending and the settlement. The public isClick flag gates every box and door
 * click while results play out, and ResetAll should run before BonusPlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Unity.Linq;
using UnityEngine.UI;
using System.Linq;
using DG.Tweening;

public class Holmes_VAULT : MonoBehaviour
{
    /// <summary>
    /// 遊戲類
    /// </summary>
    public HolmesGameMain gamemain;

    public Image AutoPlayMask;

    private bool isEnd = false;

    /// <summary>
    /// Negative block values mark special boxes; zero or positive values are coin amounts.
    /// </summary>
    public enum VAULTtype
    {
        BLOCK_KEY = -1,
        BLOCK_ALARM = -2,
        BLOCK_ALARM_CLEAR = -3,
        BLOCK_Score = -2,
    }


    #region 盒子
    public Text ALARMText;
    public Text RoundText;
    public Animator ALARM_Animator;
    /// <summary>
    /// Nomal獎勵輪次所有箱子
    /// </summary>
    public Holmes_VAULT_Box[] Boxs;
    public Holmes_VAULT_Door[] Doors;
    public GameObject AllBox;
    public GameObject AllDoor;
    public GameObject ALARMEnd;
    /// <summary>
    /// 目前點擊次數
    /// </summary>
    private int ALARMCounts = 0;
    /// <summary>
    /// 目前點擊輪數
    /// </summary>
    private int BonusRounds = 0;
    /// <summary>
    /// 玩家本輪點擊幾個箱子
    /// </summary>
    private int ClickCount = 0;
    /// <summary>
    /// Written by door clicks; holds the door block value last assigned.
    /// </summary>
    private int ScoreRate;
    private bool isDoorClick = false;

    /// <summary>
    /// One stage per round, indexed by BonusRounds. DoorData is the door stage, whose first block
    /// is the picked door's value.
    /// </summary>
    private List<HOLMESBonusStage> stages;
    private HOLMESBonusStage DoorData;

    /// <summary>
    /// Leaves the mask on to block clicks until BonusPlay starts.
    /// </summary>
    public void ResetAll()
    {
        isEnd = false;
        isDoorClick = false;
        BonusRounds = 0;
        ClickCount = 0;
        ALARMCounts = 0;
        AutoPlayMask.gameObject.SetActive(true);
        ALARMText.text = "0";
        RoundText.text = "1";
        isClick = false;
        AllBox.SetActive(true);
        RestAllBox();
        RestAllDoor();
    }

    /// <summary>
    /// Turns the mask off so boxes can be clicked; if auto-play is on, it starts AutoPlayClick to
    /// pick for the player.
    /// </summary>
    public IEnumerator BonusPlay(System.Func<bool> autoPlayGetter, HOLMESBonusResult response)
    {
        this.stages = response.bonusGame.getStages();
        this.DoorData = response.bonusGame.getbigWinStage();
        
        AutoPlayMask.gameObject.SetActive(false);
        if (autoPlayGetter.Invoke())
        {
            StartCoroutine(AutoPlayClick());
        }
        //等待全清或警報結束
        yield return new WaitWhile(() => { return ALARMCounts < 3 && BonusRounds < 5 && !isEnd; });
        //五輪全數過關
        if (BonusRounds >= 5)
        {
            // After five keys, the boxes are hidden and the door stage begins. Auto-play picks the
            // first door after half a second; otherwise the mask is lifted for a manual pick.
            gamemain.AnimationAll.SetTrigger("BonusGamePart2");
            AudioManager.instance.EffectSound_Play(180008, 0.8f, false, 0);
            yield return new WaitForSeconds(3.1f);
            //玩家選擇Door
            AllBox.SetActive(false);
            yield return new WaitForSeconds(1.5f);
            isClick = false;
            //判斷是否為自動點擊
            if (autoPlayGetter.Invoke())
            {
                yield return new WaitForSeconds(0.5f);
                Doors[0].Door_Click();
            }else
            {
                AutoPlayMask.gameObject.SetActive(false);
            }
            yield return new WaitWhile(() => { return !isDoorClick; });
            yield return new WaitForSeconds(0.5f);
            SetAllDoor();
            yield return new WaitForSeconds(4f);
            // Shows the current score times the door multiplier, e.g. a door block of 25 shows X
            // 2.5, followed by the server's total.
            var textScore = $"{gamemain.slotMenu.Score} X {DoorData.getBlocks()[0] * 0.1f}";
            var textCount = "= " + response.totalscore.ToString();
            gamemain.Settlements[1].setText(textScore, textCount);
            gamemain.Settlements[1].Open();
            AudioManager.instance.BGM_Change(BGM.event_empty, 0.8f, true);
            AudioManager.instance.EffectSound_Play(180015, 0.8f, false, 0);
            yield return new WaitForSeconds(5f);
            gamemain.Settlements[1].Hide();
            // The score is set to the server total in both endings, replacing the coin sums added
            // during play.
            gamemain.slotMenu.Score = response.totalscore;
        }
        else
        {
            ALARMEnd.SetActive(true);
            AudioManager.instance.EffectSound_Play(180014, 0.8f, false, 0);
            yield return new WaitForSeconds(4f);
            ALARMEnd.SetActive(false);
            AudioManager.instance.EffectSound_Stop(180014);
            string Count = response.totalscore.ToString();
            gamemain.Settlements[0].setText(Count, string.Empty);
            gamemain.Settlements[0].Open();
            AudioManager.instance.BGM_Change(BGM.event_empty, 0.8f, true);
            AudioManager.instance.EffectSound_Play(180015, 0.8f, false, 0);
            yield return new WaitForSeconds(5f);
            gamemain.Settlements[0].Hide();
            gamemain.slotMenu.Score = response.totalscore;
        }
        yield return new WaitForSeconds(0.5f);
        response.bonusGame.getScore();
        // The alarm ending also fires BonusGamePart2 before returning to MainGame.
        if (ALARMCounts >= 3)
        {
            gamemain.AnimationAll.SetTrigger("BonusGamePart2");
        }
        gamemain.AnimationAll.SetTrigger("MainGame");
    }

    /// <summary>
    /// Opens boxes in array order, using ClickCount as the box index, once per second. After each
    /// pick it also waits while isClick stays set, which covers round transitions.
    /// </summary>
    IEnumerator AutoPlayClick()
    {
        AutoPlayMask.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        while (ALARMCounts < 3 && BonusRounds < 5 && !isEnd)
        {
            Boxs[ClickCount].Box_Click();
            yield return new WaitForSeconds(1f);
            yield return new WaitWhile(() => { return isClick && ALARMCounts < 3 && !isEnd; });
        }
        StopCoroutine(AutoPlayClick());
    }


    public void BoxClick(Holmes_VAULT_Box Box)
    {
        if (isClick)
        {
            return;
        }
        isClick = true;
        // The clicked box gets the next block of the current round's list, whatever its position.
        HOLMESBonusStage _stage = stages[BonusRounds];
        int _tileBlock = _stage.getBlocks()[ClickCount];
        ClickCount += 1;
        //開寶箱
        if (_tileBlock < 0)
        {
            Box.SetScore((VAULTtype)_tileBlock, _tileBlock);
            switch ((VAULTtype)_tileBlock)
            {
                //開啟鑰匙
                case VAULTtype.BLOCK_KEY:
                    AudioManager.instance.EffectSound_Play(180032, 0.8f, false, 0);
                    // For a key, the remaining boxes reveal their values after 0.1 s, and the
                    // round advances 2 s later. The fifth key sets isEnd. Earlier keys play the
                    // round animation, reset the boxes after 3.5 s, and unlock clicks 1.5 s after
                    // that, so isClick stays true throughout.
                    WaitSecend(() => { 
                        SetAllBox(); 
                        WaitSecend(() => {
                            //下一輪
                            BonusRounds += 1;
                            if (BonusRounds >= 5)
                            {
                                isEnd = true;
                                return;
                            }
                            gamemain.AnimationAll.SetTrigger("BonusGamePart1");
                            AudioManager.instance.EffectSound_Play(180008, 0.8f, false, 0);
                            WaitSecend(() => {
                                RestAllBox();
                                RoundText.text = (BonusRounds + 1).ToString();
                                WaitSecend(() => {
                                    isClick = false;
                                }, 1.5f);
                            }, 3.5f);
                            
                        }, 2f); 
                    }, 0.1f);
                    break;
                case VAULTtype.BLOCK_ALARM:
                    ALARM_Animator.SetTrigger("Ring");
                    AudioManager.instance.EffectSound_Play(180010, 0.8f, false, 0);
                    ALARMCounts += 1;
                    // The third alarm leaves isClick set, so no further boxes open, and it reveals
                    // the rest; BonusPlay's wait then ends.
                    if (ALARMCounts < 3)
                    {
                        WaitSecend(() => {isClick = false;}, 0.1f);
                    }
                    else
                    {
                        WaitSecend(() => {
                            SetAllBox();
                        }, 0.1f);
                    }
                    break;
                // A clear box resets the alarm count to zero, e.g. two alarms followed by a clear
                // means three more alarms are needed to end.
                case VAULTtype.BLOCK_ALARM_CLEAR:
                    ALARMCounts = 0;
                    AudioManager.instance.EffectSound_Play(180034, 0.8f, false, 0);
                    WaitSecend(() => { isClick = false; }, 0.1f);
                    break;
            }
        }
        //開金幣
        else
        {
            AudioManager.instance.EffectSound_Play(180033, 0.8f, false, 0);
            Box.SetScore(VAULTtype.BLOCK_ALARM, _tileBlock);
            // Coins add to the shown score at once.
            gamemain.slotMenu.Score += _tileBlock;
            WaitSecend(() => { isClick = false; }, 0.1f);
        }
        ALARMText.text = ALARMCounts.ToString();
    }

    private void RestAllBox()
    {
        for (int i = 0; i < Boxs.Length; i++)
            Boxs[i].Reset();
        // Rewinds to the start of the block list for the next round.
        ClickCount = 0;
    }

    private void RestAllDoor()
    {
        for (int i = 0; i < Doors.Length; i++)
            Doors[i].Reset();
    }

    /// <summary>
    /// Runs the callback after the given number of seconds through a coroutine on this component.
    /// </summary>
    private void WaitSecend(System.Action CallBack, float time)
    {
        InvokeAction.InvokeCoroutine(this, CallBack, time);
    }

    /// <summary>
    /// Each still-active box takes the next unread block in order, passing the extra true argument.
    /// It stops early once the rounds or that round's blocks run out.
    /// </summary>
    private void SetAllBox()
    {
        //為每個尚未點擊的箱子擺分數
        for (int i = 0; i < Boxs.Length; i++)
        {
            if (!Boxs[i].m_Btn.gameObject.activeSelf)
            {
                continue;
            }
            if (BonusRounds >= stages.Count)
            {
                break;
            }
            HOLMESBonusStage _stage = stages[BonusRounds];
            if (ClickCount >= _stage.getBlocks().Count)
            {
                break;
            }
            int _tileBlock = _stage.getBlocks()[ClickCount];
            if (_tileBlock < 0)
            {
                Boxs[i].SetScore((VAULTtype)_tileBlock, _tileBlock, true);
            }
            else
            {
                Boxs[i].SetScore(VAULTtype.BLOCK_ALARM, _tileBlock, true);
            }
            ClickCount += 1;
        }
    }
    #endregion

    #region 門
    public void DoorClick(Holmes_VAULT_Door Door)
    {
        if (isClick)
        {
            return;
        }
        isClick = true;
        // The picked door always gets the first door block.
        ScoreRate = DoorData.getBlocks()[0];
        Door.SetScore(ScoreRate, true);
        isDoorClick = true;
    }

    private void SetAllDoor()
    {
        // Starts at 1 because block 0 went to the picked door; e.g. blocks 25, 10, 50 give the
        // next two interactable doors 10 and 50.
        int _ScoreAdd = 1;
        for (int i = 0; i < Doors.Length; i++)
        {
            if (!Doors[i].m_Btn.interactable)
            {
                continue;
            }
            if (_ScoreAdd >= DoorData.getBlocks().Count)
            {
                break;
            }
            ScoreRate = DoorData.getBlocks()[_ScoreAdd];
            Doors[i].SetScore(ScoreRate);
            _ScoreAdd += 1;
        }
    }
    #endregion

    /// <summary>
    /// Shared input lock for boxes and doors; BoxClick and DoorClick ignore clicks while it is
    /// true.
    /// </summary>
    public bool isClick = false;
}
