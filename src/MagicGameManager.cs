/*
 * Runs one slot-machine game: it takes bets, starts spins, plays the win, bonus and
 * score-collection sequences, and loops for auto-play. A spin request goes in through TryPlay,
 * which starts the Play coroutine. Play runs Process once per round, and Process chains Spin, then
 * Win, then Score. Spin sends the bet over the network and feeds the server's screen to the reels.
 * Win plays the wild copy, the lines, the bonuses and the big win, and starts a line loop that
 * Score stops once the player has collected. Shared state includes autoPlayData, whose setter has
 * side effects, betTemp, and the setAllStop and setLineLoopStop callbacks.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI_FlashScore;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MagicGameManager : MagicEvent
{
	[Serializable]
	public class StringEvent : UnityEvent<string>
	{
	}

	[Serializable]
	public class ColorEvent : UnityEvent<Color>
	{
	}

	/// <summary>
	/// Backing field for autoPlayData; null means auto-play is off. Many steps poll it between
	/// yields to learn whether auto-play was cancelled.
	/// </summary>
	private AutoPlayData m_autoPlayData;

	public SlotBet slotBet;

	public MagicSlotMachine slotMachine;

	public MagicSymbolJump symbolJump;

	public MagicGameNetwork network;

	public MagicWild wild;

	public Image ImageBackground;

	/// <summary>
	/// Bet saved by Card_BetMax so it can be restored after a card-driven spin; -1 means nothing is
	/// saved. Process and resetTempBetCount restore it and reset it to -1.
	/// </summary>
	private int betTemp = -1;

	public SMAGICHistoryDataResponse mRecordAllData;

	public SMAGICHistoryDataResponse mOneRecordData;

	public UnityEvent onEnd;

	public StringEvent onAutoPlayStart;

	public StringEvent onAutoPlaySpin;

	public StringEvent onMachineIDChange;

	public StringEvent onUnfullChange;

	public StringEvent onScoreChange;

	public UnityEvent onButtonNextClick;

	public UnityEvent onBonusASpinEnd;

	public UnityEvent onWaitScore;

	public UnityEvent onScoreClick;

	public Color baseColor;

	public Color bonusColor;

	public ColorEvent onSlotFrameColorChange;

	public MagicWildAll wildAll;

	/// <summary>
	/// Stops all reels of the current spin. slotMachine.Spin assigns it as an out value, so it is
	/// set only once Spin, ShowBonusA or SetSeatData has started the reels.
	/// </summary>
	private Action setAllStop;

	/// <summary>
	/// Stops the line loop that Win starts. The wrapper clears this field after it runs, so Score
	/// calls it at most once per loop.
	/// </summary>
	private Action setLineLoopStop;

	public Text textLineScore;

	public Text TextTitle;

	public Text TextCount;

	public Image imageBonusScore;

	public Text textBonusX;

	public Text textBonusScore;

	public Transform slotMachineTransform;

	public ResourcePrefab bonusTotalScore;

	public ResourcePrefab bonusB;

	public ResourcePrefab bonusC;

	public ResourcePrefab bonusD;

	public Image imageLight;

	public FlashScore flashScore;

	/// <summary>
	/// Raised while the score flash is running, so a second collect click starts the flash from 0
	/// instead of from the full win.
	/// </summary>
	public bool isScoreing;

	public bool waitDebit;

	public Button buttonScore;

	public GameObject allLineBet;

	public AutoPlayData autoPlayData
	{
		get
		{
			return m_autoPlayData;
		}
		// Only the change from a live value to null runs the stop side effects: it hides the
		// auto-play message and fires onButtonAutoPlayStopClick. Assigning null while already null
		// does nothing extra, so the many places that clear it are harmless to repeat.
		set
		{
			if (m_autoPlayData != null && value == null)
			{
				UIManager.instance.GetUI<MessageLineUI>().AutopPlayMessage(false);
				onButtonAutoPlayStopClick.Invoke();
			}
			m_autoPlayData = value;
		}
	}

	public bool isOffLine
	{
		get
		{
			return network.isOffLine;
		}
		set
		{
			network.isOffLine = value;
		}
	}

	public bool isPlaying { get; private set; }

	private void OnEnd()
	{
		onEnd.Invoke();
	}

	public void ButtonBetClick()
	{
		slotBet.Bet++;
	}

	/// <summary>
	/// Puts back the bet saved by Card_BetMax and clears the saved value without waiting for a
	/// spin.
	/// </summary>
	public void resetTempBetCount()
	{
		slotBet.Bet = betTemp;
		betTemp = -1;
		allLineBet.SetActive(false);
	}

	/// <summary>
	/// Saves the current bet, with 0 or less stored as 1, so Process can restore it after the next
	/// spin. The bet then becomes the card's count. Example: bet 0 with card 5 gives betTemp 1 and
	/// Bet 5.
	/// </summary>
	public void Card_BetMax(int cardBetCount)
	{
		betTemp = slotBet.Bet;
		betTemp = ((betTemp <= 0) ? 1 : betTemp);
		slotBet.Bet = cardBetCount;
		allLineBet.SetActive(false);
	}

	public void ButtonBetMaxClick(bool isItem = false)
	{
		slotBet.Bet = slotBet.GetBetMax();
	}

	public void ButtonSpinClick()
	{
		if (!TryPlay())
		{
			Debuger.LogWarning("ButtonSpinClick-TryPlay:false");
		}
	}

	public void ButtonAllStopClick()
	{
		setAllStop();
	}

	/// <summary>
	/// Works as a toggle keyed on hot key A. A second press closes the auto-play settings. The
	/// first press opens them with the current bet money and passes AutoPlayStart as the confirm
	/// callback.
	/// </summary>
	public void ButtonAutoPlayClick()
	{
		if (HotKeyManager.NowUse == HotKeyManager.UseKey.KeyA)
		{
			UIManager.instance.GetUI<AutoPlayUI>().esc();
			return;
		}
		HotKeyManager.NowUse = HotKeyManager.UseKey.KeyA;
		UIManager.instance.GetUI<AutoPlayUI>().AutoPlaySetting(delegate(AutoPlayData autoPlayData)
		{
			AutoPlayStart(autoPlayData);
		}, slotBet.BetMoney, false, true);
		UIManager.instance.ShowUI<AutoPlayUI>();
	}

	/// <summary>
	/// Clearing the data runs the setter's stop side effects. The server is then told to stop its
	/// auto-spin option too.
	/// </summary>
	public void ButtonAutoPlayStopClick()
	{
		autoPlayData = null;
		MessageHandler.instance.send(MessageTypeID.C_SLOT_COMMON_STOP_AUTO_SPIN_OPTION_REQUEST);
	}

	public void ButtonNextClick()
	{
		onButtonNextClick.Invoke();
	}

	public void ButtonScoreClick()
	{
		onScoreClick.Invoke();
	}

	/// <summary>
	/// Works as a toggle on hot key H. When open, it closes the record UI. Otherwise it shows the
	/// cached history, and if UpdateDataAndShow returns false it requests the history from the
	/// server instead.
	/// </summary>
	public void MagicRecordShowUI()
	{
		if (HotKeyManager.NowUse == HotKeyManager.UseKey.KeyH)
		{
			HotKeyManager.Escmanger.Clear();
			HotKeyManager.NowUse = HotKeyManager.UseKey.none;
			UIManager.instance.GetUI<MagicRecord>().hideUI();
		}
		else if (UIManager.instance.GetUI<MagicRecord>().UpdateDataAndShow(mRecordAllData, 1))
		{
			HotKeyManager.NowUse = HotKeyManager.UseKey.KeyH;
		}
		else
		{
			GetAllRecordData(MessageTypeID.C_MAGIC_HISTORY_DATA, MessageTypeID.S_MAGIC_HISTORY_DATA);
		}
	}

	public void MagicIntroductionShowUI()
	{
		if (HotKeyManager.NowUse == HotKeyManager.UseKey.KeyI)
		{
			HotKeyManager.Escmanger.Clear();
			HotKeyManager.NowUse = HotKeyManager.UseKey.none;
			UIManager.instance.GetUI<MagicIntroduction>().hideUI();
			return;
		}
		HotKeyManager.NowUse = HotKeyManager.UseKey.KeyI;
		UIManager.instance.ShowUI<MagicIntroduction>();
	}

	/// <summary>
	/// The data is set before TryPlay so the first spin already builds a server-side auto-play
	/// option. If a round is already playing, TryPlay fails and only the error is logged.
	/// </summary>
	private void AutoPlayStart(AutoPlayData autoPlayData)
	{
		UIManager.instance.GetUI<MessageLineUI>().AutopPlayMessage(true);
		this.autoPlayData = autoPlayData;
		if (!TryPlay())
		{
			Debuger.LogError("AutoPlayStart-TryPlay:false");
		}
		onButtonNextClick.Invoke();
		buttonScore.interactable = false;
		// int.MaxValue in playcount means endless play and is shown as "∞".
		onAutoPlayStart.Invoke((autoPlayData.playcount == int.MaxValue) ? "∞" : autoPlayData.playcount.ToString());
	}

	/// <summary>
	/// Compares the player's coins with the bet money. When coins are short it opens the no-money
	/// registration prompt and returns false, which ends the Play loop.
	/// </summary>
	private bool CheckMoney()
	{
		if (User.instance.userData.CurrentGainRateCoins < (decimal)slotBet.BetMoney)
		{
			MainStageUI uI = UIManager.instance.GetUI<MainStageUI>();
			uI.IfNoMoney_Call_RegisterUI();
			return false;
		}
		return true;
	}

	/// <summary>
	/// Counts down one auto-play round and reports whether another spin should run. int.MaxValue is
	/// never decremented. Example: playcount 3 plays the first spin in Play's opening step, then
	/// this returns true at 2 and at 1, and false at 0, for three spins in all.
	/// </summary>
	private bool CheckAutoPlay()
	{
		if (autoPlayData == null)
		{
			return false;
		}
		if ((autoPlayData.playcount = ((autoPlayData.playcount == int.MaxValue) ? int.MaxValue : (autoPlayData.playcount - 1))) <= 0)
		{
			return false;
		}
		onAutoPlaySpin.Invoke((autoPlayData.playcount == int.MaxValue) ? "∞" : autoPlayData.playcount.ToString());
		return true;
	}

	/// <summary>
	/// isPlaying keeps a second Play coroutine from starting while a round or auto-play run is
	/// still going.
	/// </summary>
	private bool TryPlay()
	{
		if (isPlaying)
		{
			return false;
		}
		StartCoroutine(Play());
		return true;
	}

	/// <summary>
	/// The opening spin runs whenever money is sufficient. Further spins run only while
	/// CheckAutoPlay and CheckMoney both pass, with a 0.3 s pause between them. After each spin,
	/// the latest single record is merged into the full history.
	/// </summary>
	private IEnumerator Play()
	{
		isPlaying = true;
		if (CheckMoney())
		{
			yield return Process();
			MagicRecord.Record_OneDataUpdate<SMAGICHistoryDataResponse, MAGICDayHistory>(ref mOneRecordData, ref mRecordAllData);
		}
		yield return new WaitForSeconds(0.3f);
		while (CheckAutoPlay() && CheckMoney())
		{
			yield return Process();
			yield return new WaitForSeconds(0.3f);
			MagicRecord.Record_OneDataUpdate<SMAGICHistoryDataResponse, MAGICDayHistory>(ref mOneRecordData, ref mRecordAllData);
		}
		// Clearing autoPlayData here makes every end of the loop, whether out of money, out of
		// rounds or cancelled, run the setter's stop side effects before onEnd fires.
		autoPlayData = null;
		isPlaying = false;
		OnEnd();
	}

	private IEnumerator Process()
	{
		// Clears the previous round's money update so the Score collect click cannot apply stale
		// data.
		UIManager.instance.GetUI<MagicUI>().m_dataScoreMoneyUpdate = null;
        Response response = null;
        // The delegate is invoked by the network reply through Spin. response is filled before
        // Spin finishes, because Spin waits for the reels to stop, and the reels stop only after
        // the result is applied.
        yield return Spin(delegate(Response r)
        {
            response = r;
        });
        if (int.Parse(response.spinResponse.getScore()) > 0)
		{
			yield return new WaitForSeconds(0.3f);
		}
		yield return Win(response);
		onUnfullChange.Invoke(response.unfullCount.ToString());
		yield return Score(response);
		// A saved card bet is restored only after the whole round, so the spin itself was played
		// with the card's bet.
		if (betTemp >= 0)
		{
			slotBet.Bet = betTemp;
			allLineBet.SetActive(false);
			buttonSpin.interactable = false;
			BoardBtn.gameObject.SetActive(false);
			betTemp = -1;
		}
		GC.Collect();
	}

	/// <summary>
	/// Starts every reel coroutine and receives setResult and setAllStop from the slot machine. It
	/// then builds the auto-play option from autoPlayData, sends the spin, and waits until the
	/// reels report they have stopped.
	/// </summary>
	private IEnumerator Spin(Action<Response> setResponse)
	{
		AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Spin);
		bool isSpining = true;
		Action<Queue<int>[]> setResult;
		foreach (IEnumerator coroutine in slotMachine.Spin(delegate
		{
			isSpining = false;
		}, out setResult, out setAllStop))
		{
			StartCoroutine(coroutine);
		}
		MAGICOption option = null;
		if (autoPlayData != null)
		{
			option = new MAGICOption();
			option.setRound(autoPlayData.playcount);
			if (autoPlayData.isCoinOver)
			{
				option.setStopMaxMoney(autoPlayData.valueCoinOver);
			}
			if (autoPlayData.isCoinLess)
			{
				option.setStopMinMoney(autoPlayData.valueCoinLess);
			}
			if (autoPlayData.isScoreover)
			{
				option.setBigScoreMoney(autoPlayData.valueScoreover);
			}
			option.setIsfastStop(autoPlayData.isAutoAllStop);
			option.setStopJP(autoPlayData.isJPWinStop);
			option.setIsbounsgame(autoPlayData.isBonousOrFreestop);
			option.setOfflinespin(autoPlayData.isOfflineAutoPlay);
		}
        waitDebit = true;
        // Adds a second handler to the multicast delegate. The caller's handler runs first and
        // stores the response, then this one hands the screen result to the reels.
        setResponse += delegate (Response r)
        {
            setResult(r.screenResult);
        };
        network.SendSpin(setResponse, slotBet.Bet, option);
		bool autoPlayAllStoped = false;
		// With auto all-stop enabled, the stop is requested right after sending, before the result
		// arrives.
		if (autoPlayData != null && autoPlayData.isAutoAllStop)
		{
			setAllStop();
			autoPlayAllStoped = true;
		}
		bool isAutoPlayIn = autoPlayData != null;
		bool isAutoPlayCancel = false;
		// If auto-play is cancelled during this spin and the reels were not already force-stopped,
		// the manual controls are re-enabled once.
		while (isSpining)
		{
			if (isAutoPlayIn && autoPlayData == null && !isAutoPlayCancel && !autoPlayAllStoped)
			{
				isAutoPlayCancel = true;
				buttonAllStop.interactable = true;
				BoardBtn.gameObject.SetActive(true);
				gearsGameObjectStart.index = 1;
			}
			yield return null;
		}
	}

	public void SetScore(int score)
	{
		onScoreChange.Invoke(score.ToString());
	}

	/// <summary>
	/// Order matters: the wild copy changes sprites before any line is highlighted, and bonuses and
	/// the big win finish before the auto-play stop rules and the final score run.
	/// </summary>
	private IEnumerator Win(Response response)
	{
		buttonVoive.interactable = false;
		yield return ShowWildCopy(response.spinResponse.getScreensymbol());
		buttonVoive.interactable = true;
		bool haveLine = response.lineResult != null;
		bool haveBonus = response.spinResponse.getBouns() != null;
		// A fake bonus is shown only when there is no real bonus, with a 1 in 560 chance, since
		// Random.Range(0, 560) returns 0 to 559.
		bool haveBonusFalse = ((!haveBonus) ? (UnityEngine.Random.Range(0, 560) == 0) : false);
		bool haveBigWin = JPWinUI.HaveBigWin(int.Parse(response.spinResponse.getScore()), slotBet.BetMoney);
		// On a quick round (no bonus, fake bonus, big win or auto-play) the full line animation is
		// skipped here. It is played instead as the first step of ShowLineLoop, where the score
		// collection can cut it short.
		bool canQuick = !haveBonus && !haveBonusFalse && !haveBigWin && autoPlayData == null;
		Action setBreak = null;
		if (haveLine && !canQuick)
		{
			yield return ShowLine(response.lineResult, delegate(Action b)
			{
				setBreak = b;
			}, SetScore);
		}
        buttonVoive.interactable = false;
        buttonAutoPlayStop.interactable = false;
        if (haveBonus)
		{
			yield return ShowBonus(response);
		}
		if (haveBonusFalse)
		{
			yield return BonusFalse();
		}
		onUnfullChange.Invoke(response.unfullCount.ToString());
		if (haveBigWin)
		{
			yield return ShowBigWin(response);
		}
		buttonVoive.interactable = true;
		buttonAutoPlayStop.interactable = true;
		// The auto-play stop limits are checked after each round: the win above the score limit,
		// coins above the upper limit, or coins below the lower limit. Only the first match
		// applies, and any match ends auto-play.
		if (autoPlayData != null)
		{
			if (autoPlayData.isScoreover && int.Parse(response.spinResponse.getScore()) > autoPlayData.valueScoreover)
			{
				autoPlayData = null;
			}
			else if (autoPlayData.isCoinOver && User.instance.userData.CurrentGainRateCoins > (decimal)autoPlayData.valueCoinOver)
			{
				autoPlayData = null;
			}
			else if (autoPlayData.isCoinLess && User.instance.userData.CurrentGainRateCoins < (decimal)autoPlayData.valueCoinLess)
			{
				autoPlayData = null;
			}
		}
		if (autoPlayData == null && response.spinResponse.getScore() != "0")
		{
			onWaitScore.Invoke();
		}
		SetScore(int.Parse(response.spinResponse.getScore()));
		// The loop is started but not awaited, so Score can run while lines keep cycling. Its
		// break action is wrapped into setLineLoopStop, which clears itself after use.
		StartCoroutine(ShowLineLoop(response.spinResponse.getLine().lines, delegate(Action b)
		{
			setLineLoopStop = delegate
			{
				b();
				setLineLoopStop = null;
			};
		}, canQuick, response.lineResult));
	}

	/// <summary>
	/// Cells 1, 6, 11 and cells 3, 8, 13 are checked for symbol id 13. When exactly one of the two
	/// triples is full, the three sprites of its reel in symbolImages (1 or 3) are copied onto the
	/// other reel between the wildAll animations. When neither or both are full, nothing happens.
	/// </summary>
	private IEnumerator ShowWildCopy(List<int> screen)
	{
		if (screen[1] != 13 || screen[6] != 13 || screen[11] != 13)
		{
			if (screen[3] != 13 || screen[8] != 13 || screen[13] != 13)
			{
				yield break;
			}
		}
		if (screen[1] == 13 && screen[6] == 13 && screen[11] == 13 && screen[3] == 13 && screen[8] == 13 && screen[13] == 13)
		{
			yield break;
		}
		AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Magic_wildmirror);
		if (screen[1] == 13 && screen[6] == 13 && screen[11] == 13)
		{
			yield return wildAll.Play(0, 1);
			slotMachine.symbolImages[3][0].sprite = slotMachine.symbolImages[1][0].sprite;
			slotMachine.symbolImages[3][1].sprite = slotMachine.symbolImages[1][1].sprite;
			slotMachine.symbolImages[3][2].sprite = slotMachine.symbolImages[1][2].sprite;
			yield return wildAll.PlayEnd(0, 1);
		}
		else if (screen[3] == 13 && screen[8] == 13 && screen[13] == 13)
		{
			yield return wildAll.Play(1, 0);
			slotMachine.symbolImages[1][0].sprite = slotMachine.symbolImages[3][0].sprite;
			slotMachine.symbolImages[1][1].sprite = slotMachine.symbolImages[3][1].sprite;
			slotMachine.symbolImages[1][2].sprite = slotMachine.symbolImages[3][2].sprite;
			yield return wildAll.PlayEnd(1, 0);
		}
	}

	/// <summary>
	/// All winning lines are highlighted at once: their cell indices are merged and de-duplicated,
	/// then jumped together. The break action goes to the caller, and the method returns 0.5 s
	/// after the jump ends. A null result returns at once with no sound or score change.
	/// </summary>
	private IEnumerator ShowLine(MAGICLineResult lineResult, Action<Action> setBreak, Action<int> setScore, bool isBonusA = false)
	{
		if (lineResult == null)
		{
			yield break;
		}
		if (isBonusA)
		{
			AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Magic_wand);
		}
		else
		{
			AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Magic_showways);
		}
		setScore(lineResult.totalscore);
		bool isEnd = false;
		List<int> sceneIndex = new List<int>();
		foreach (MAGICBingoLine item in lineResult.lines)
		{
			sceneIndex.AddRange(item.screenidx);
		}
		sceneIndex = sceneIndex.Distinct().ToList();
		Action setbreak;
		Jump(sceneIndex.ToArray(), delegate
		{
			isEnd = true;
		}, out setbreak);
		setBreak(setbreak);
		while (!isEnd)
		{
			yield return null;
		}
		yield return new WaitForSeconds(0.5f);
	}

	/// <summary>
	/// setBreak receives a stop action that also interrupts the jump now playing, through
	/// insertBreak. The lines then cycle one by one with a "LINE n PAID ON x" caption until that
	/// stop action is called. Null or empty lists return at once.
	/// </summary>
	private IEnumerator ShowLineLoop(List<MAGICBingoLine> magicBingoLineList, Action<Action> setBreak, bool haveAllLine = false, MAGICLineResult lineResult = null)
	{
		if (magicBingoLineList == null || magicBingoLineList.Count == 0)
		{
			yield break;
		}
		bool isBreak = false;
		Action insertBreak = null;
		setBreak(delegate
		{
			if (insertBreak != null)
			{
				insertBreak();
			}
			isBreak = true;
		});
		// With haveAllLine, all lines are first shown together. The collect click's stop action
		// can also interrupt this combined jump.
		if (!isBreak && haveAllLine)
		{
			yield return ShowLine(lineResult, delegate(Action b)
			{
				insertBreak = b;
			}, SetScore);
		}
		while (!isBreak)
		{
			foreach (MAGICBingoLine magicBingoLine in magicBingoLineList)
			{
				if (isBreak)
				{
					break;
				}
				bool isEnd = false;
				AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Magic_showsingleway);
				textLineScore.text = $"LINE {magicBingoLine.lineid} PAID ON {magicBingoLine.score}";
				textLineScore.transform.parent.gameObject.SetActive(true);
				Jump(magicBingoLine.screenidx.ToArray(), delegate
				{
					isEnd = true;
				}, out insertBreak);
				while (!isEnd)
				{
					yield return null;
				}
				textLineScore.transform.parent.gameObject.SetActive(false);
				yield return new WaitForSeconds(0.3f);
			}
			yield return new WaitForSeconds(0.3f);
		}
		textLineScore.transform.parent.gameObject.SetActive(false);
	}

	/// <summary>
	/// Whether the win counts as a big win is decided earlier in Win by JPWinUI.HaveBigWin, using
	/// the same score and bet money.
	/// </summary>
	private IEnumerator ShowBigWin(Response response)
	{
		int score = int.Parse(response.spinResponse.getScore());
		yield return JPWinUI.ShowWin(score, slotBet.BetMoney);
	}

	private IEnumerator BonusFalse()
	{
		AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Magic_fakebonus);
		Witch_Controller.Instance.PlayAnim("Idle_magic");
		yield return new WaitForSeconds(3f);
	}

	/// <summary>
	/// Plays each bonus type present, in the order A, B, C, D. If auto-play is set to stop on a
	/// bonus, the notice plays first and auto-play ends before the bonus.
	/// </summary>
	private IEnumerator ShowBonus(Response response)
	{
		BoardBtn.gameObject.SetActive(false);
		if (autoPlayData != null && autoPlayData.isBonousOrFreestop)
		{
			yield return UIManager.instance.GetUI<MessageLineUI>().AutoPlay_BonusOpen();
			autoPlayData = null;
			buttonAutoPlay.interactable = false;
		}
		MAGICBounsResult bonus = response.spinResponse.getBouns();
		if (bonus.bonusA != null)
		{
			onUnfullChange.Invoke(response.unfullCount.ToString());
			yield return ShowBonusA(response);
		}
		if (bonus.bonusB != null)
		{
			yield return ShowBonusB(response);
		}
		if (bonus.bonusC != null)
		{
			yield return ShowBonusC(response);
		}
		if (bonus.bonusD != null)
		{
			yield return ShowBonusD(response);
		}
		if (response.spinResponse.getBouns() != null)
		{
			MessageHandler.instance.send(MessageTypeID.C_SLOT_MARQUEEPOST, new SlotBasicGameMessageRequest());
		}
		BoardBtn.gameObject.SetActive(true);
	}

	/// <summary>
	/// Adds wilds in random batches of 1 to 6, since Random.Range(1, 7) is exclusive at the top.
	/// Each batch waits for the witch's shake callback, which shakes the machine, plays the hit
	/// sound 1 s later and adds the batch, then pauses 1.5 to 4 s. Example: 5 wilds with draws 4
	/// then 3 give batches of 4 and 1.
	/// </summary>
	private IEnumerator Attic(List<int> wilds)
	{
		Queue<int> queue = new Queue<int>(wilds);
		while (queue.Count > 0)
		{
			int count = UnityEngine.Random.Range(1, 7);
			List<int> temp = new List<int>();
			for (int i = 0; i < count; i++)
			{
				if (queue.Count > 0)
				{
					temp.Add(queue.Dequeue());
				}
			}
			bool isAttEnd = false;
			Witch_Controller.Instance.shake = delegate
			{
				AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Magic_castlightning);
				StartCoroutine(Shake());
				InvokeAction.InvokeCoroutine(this, delegate
				{
					AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Magic_hitwild);
				}, 1f);
				wild.AddWilds(temp.ToArray());
				string text = string.Empty;
				foreach (int item in temp)
				{
					text = text + "," + item;
				}
				Debuger.LogWarning(text);
				isAttEnd = true;
			};
			// Picks attack01 to attack03 at random, since the upper bound 4 is exclusive.
			Witch_Controller.Instance.anim.Play($"attack0{UnityEngine.Random.Range(1, 4)}");
			yield return new WaitWhile(() => !isAttEnd);
			yield return new WaitForSeconds(UnityEngine.Random.Range(1.5f, 4f));
		}
	}

	/// <summary>
	/// Highlights every cell holding symbol id 11 as one line, with the frame tweening to
	/// bonusColor. It then spins the reels in bonus-A mode while the witch adds wilds in two random
	/// halves, one before and one after the bonus screen lands. Next it shows the bonus-A lines and
	/// total, and finally fast-spins back to the base screen behind a black fade.
	/// </summary>
	private IEnumerator ShowBonusA(Response response)
	{
		if (response.spinResponse.getBouns().bonusA == null)
		{
			yield break;
		}
		MAGICLineResult lineResult4 = new MAGICLineResult
		{
			lines = new List<MAGICBingoLine>
			{
				new MAGICBingoLine
				{
					screenidx = new List<int>()
				}
			}
		};
		for (int z = 0; z < response.spinResponse.getScreensymbol().Count; z++)
		{
			if (response.spinResponse.getScreensymbol()[z] == 11)
			{
				lineResult4.lines[0].screenidx.Add(z);
			}
		}
		Color iniC = baseColor;
		bool isEnd5 = false;
        DOTween.To(() => iniC, delegate (Color _c) { onSlotFrameColorChange.Invoke(iniC = _c); }, bonusColor, 3f).SetEase(Ease.InOutElastic);
		AudioManager.instance.BGM_Change(BGM.BGM_Magic_bonus_wand, 1f, isloop: true);
		Action setBreak = null;
        yield return ShowLine(lineResult4, delegate (Action b)
		{
			setBreak = b;
		}, delegate (int score)
		{
		}, isBonusA: true);
        SetScore(0);
		isEnd5 = false;
		IEnumerator[] symbolIEs = slotMachine.Spin(delegate
		{
			isEnd5 = true;
		}, out var setResult, out var _, isBonusA: true);
		for (int i = 0; i < symbolIEs.Length; i++)
		{
			StartCoroutine(symbolIEs[i]);
		}
		AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Magic_bonusgo2);
		Witch_Controller.Instance.SummonWand();
		yield return new WaitForSeconds(4f);
        List<int> wilds = new List<int>(response.spinResponse.getBouns().bonusA.getBonusWildIdxList());
		wilds = wilds.Distinct().ToList();
		List<int> temp = new List<int>();
		List<int> temp2 = new List<int>();
		// mid is 0 to Count-1. Example: 5 wilds with mid 2 put the first two in temp and the other
		// three in temp2. mid 0 leaves temp empty, so the first Attic returns at once. With no
		// wilds, both halves are empty.
		int mid = UnityEngine.Random.Range(0, wilds.Count);
		for (int j = 0; j < wilds.Count; j++)
		{
			if (j < mid)
			{
				temp.Add(wilds[j]);
			}
			else
			{
				temp2.Add(wilds[j]);
			}
		}
		wild.SetWilds(new int[0]);
		yield return Attic(temp);
        setResult(response.screenResultBonusA);
		yield return new WaitWhile(() => !isEnd5);
		yield return Attic(temp2);
		yield return new WaitForSeconds(2f);
		List<int> tempAll = new List<int>();
		tempAll.AddRange(temp);
		tempAll.AddRange(temp2);
		foreach (int item in tempAll)
		{
			// Response.order maps a cell index to a reel and row, and the row is mirrored as 6 -
			// row to reach the image slot, the same mapping Jump uses.
			slotMachine.symbolImages[Response.order[item][0]][6 - Response.order[item][1]].sprite = slotMachine.symbols[12].sprite[0];
		}
		wild.Close();
		// The Next button breaks the bonus-A line display. The listener removes itself along with
		// every other listener on the first click.
		onButtonNextClick.AddListener(delegate
		{
			setBreak();
			onButtonNextClick.RemoveAllListeners();
		});
		lineResult4 = response.bonusAlineResult;
		yield return ShowLine(lineResult4, delegate(Action b)
		{
			setBreak = b;
		}, SetScore);
		Witch_Controller.Instance.RecoveryWand();
		// Without auto-play, the result stays up until Next is pressed. Either the bonus lines
		// loop until the click, or there is just a wait for it. All Next listeners are then
		// cleared.
		if (autoPlayData == null)
		{
			onBonusASpinEnd.Invoke();
			if (response.bonusAlineResult != null)
			{
				yield return ShowLineLoop(response.bonusAlineResult.lines, delegate(Action b)
				{
					onButtonNextClick.AddListener(delegate
					{
						b();
					});
				});
			}
			else
			{
				bool _isEnd = false;
				onButtonNextClick.AddListener(delegate
				{
					_isEnd = true;
				});
				yield return new WaitWhile(() => !_isEnd);
			}
			onButtonNextClick.RemoveAllListeners();
		}
		yield return ShowBonusTotalScore(response.spinResponse.getBouns().bonusA.getLineResult().totalscore);
		yield return new WaitForSeconds(3f);
		yield return OpenBlack(true);
		bonusTotalScore.Destory();
		SetScore(int.Parse(response.spinResponse.getScore()));
		isEnd5 = false;
		// Speed 1000 plus an immediate all-stop snaps the reels to the base-game screen while the
		// screen is black. The speed returns to 1 afterwards.
		slotMachine.slotMachine.speed = 1000f;
		IEnumerator[] array = slotMachine.Spin(delegate
		{
			isEnd5 = true;
		}, out setResult, out setAllStop);
		for (int k = 0; k < array.Length; k++)
		{
			StartCoroutine(array[k]);
		}
		// Each reel gets a queue filled from its entry in response.screen.
		Queue<int>[] result = new Queue<int>[slotMachine.slotMachine.SlotCount];
		for (int m = 0; m < result.Length; m++)
		{
			result[m] = new Queue<int>(response.screen[m]);
		}
		setResult(result);
		setAllStop();
		yield return new WaitWhile(() => !isEnd5);
		slotMachine.slotMachine.speed = 1f;
		onSlotFrameColorChange.Invoke(baseColor);
		AudioManager.instance.BGM_Change(BGM.BGM_Magic_Main, 0.8f, isloop: true);
		yield return OpenBlack(false);
	}

	private IEnumerator Shake()
	{
		yield return slotMachineTransform.DOShakePosition(1f, new Vector3(20f, 20f, 20f), 10, 90f, false, true).Coroutine();
	}

	/// <summary>
	/// The panel shows the bet as the multiplier. The bonus gets the selected prize and the other
	/// prizes, plus a predicate reporting auto-play so it can pick by itself. The total screen
	/// shows the selected prize, the bet and the server's total.
	/// </summary>
	private IEnumerator ShowBonusB(Response response)
	{
		AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Magic_bonusgo1);
		yield return Witch_Controller.Instance.Magic(Magic_Aluren.BounsType.水晶球);
		MagicBonusB bonusB = this.bonusB.Load<MagicBonusB>();
		SetScore(0);
		imageBonusScore.gameObject.SetActive(true);
		textBonusX.text = $"{slotBet.Bet}";
		textBonusScore.text = "0";
		AudioManager.instance.BGM_Change(BGM.BGM_Magic_bonus, 0.7f, isloop: true);
		Witch_Controller.Instance.renderTexture.gameObject.SetActive(false);
		Witch_Controller.Instance.gameObject.SetActive(false);
		yield return CloseLight();
		onUnfullChange.Invoke(response.unfullCount.ToString());
		yield return bonusB.Play(response.spinResponse.getBouns().bonusB.getSelectMoney(), response.spinResponse.getBouns().bonusB.getOtherMoneys().ToArray(), delegate
		{
			return autoPlayData != null;
		}, SetBonusScore);
		yield return new WaitForSeconds(3f);
		yield return ShowBonusTotalScore(response.spinResponse.getBouns().bonusB.getSelectMoney(), slotBet.Bet, response.spinResponse.getBouns().bonusB.getTotalScore());
		SetScore(response.spinResponse.getBouns().bonusB.getTotalScore());
		yield return new WaitForSeconds(3f);
		yield return OpenBlack(true);
		bonusTotalScore.Destory();
		SetScore(int.Parse(response.spinResponse.getScore()));
		imageBonusScore.gameObject.SetActive(false);
		this.bonusB.Destory();
		Witch_Controller.Instance.renderTexture.gameObject.SetActive(true);
		Witch_Controller.Instance.gameObject.SetActive(true);
		AudioManager.instance.BGM_Change(BGM.BGM_Magic_Main, 0.8f, isloop: true);
		yield return OpenBlack(false);
	}

	/// <summary>
	/// Arguments left out stay at -1, so callers pass two, three or four figures depending on the
	/// bonus.
	/// </summary>
	private IEnumerator ShowBonusTotalScore(int n1, int n2 = -1, int n3 = -1, int n4 = -1)
	{
		AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Magic_bonusresult);
		MagicBonusTotalScore magicBonusTotalScore = bonusTotalScore.Load<MagicBonusTotalScore>();
		yield return magicBonusTotalScore.Start(n1, n2, n3, n4);
	}

	private IEnumerator ShowBonusC(Response response)
	{
		if (response.spinResponse.getBouns().bonusC == null)
		{
			yield break;
		}
		yield return Witch_Controller.Instance.Magic(Magic_Aluren.BounsType.魔鍋);
		MagicBonusC bonusC = this.bonusC.Load<MagicBonusC>();
		SetScore(0);
		imageBonusScore.gameObject.SetActive(true);
		textBonusX.text = $"{slotBet.Bet}";
		textBonusScore.text = "0";
		int score = 0;
		// Each reported score updates both the panel and the local score, which is used later as
		// the base figure of a multiplier total.
		IEnumerator play = bonusC.Play(response.spinResponse.getBouns().bonusC, delegate
		{
			return autoPlayData != null;
		}, delegate(int s)
		{
			SetBonusScore(s);
			score = s;
		});
		AudioManager.instance.BGM_Change(BGM.BGM_Magic_bonus, 0.7f, isloop: true);
		Witch_Controller.Instance.renderTexture.gameObject.SetActive(false);
		Witch_Controller.Instance.gameObject.SetActive(false);
		yield return CloseLight();
		onUnfullChange.Invoke(response.unfullCount.ToString());
		yield return play;
		if (response.spinResponse.getBouns().bonusC.getFinalSelect() != null && response.spinResponse.getBouns().bonusC.getFinalSelect().isMultiple())
		{
			yield return ShowBonusTotalScore(score, response.spinResponse.getBouns().bonusC.getFinalSelect().getValue(), slotBet.Bet, response.spinResponse.getBouns().bonusC.getTotalScore());
		}
		else
		{
			yield return ShowBonusTotalScore(response.spinResponse.getBouns().bonusC.getTotalScore() / slotBet.Bet, slotBet.Bet, response.spinResponse.getBouns().bonusC.getTotalScore());
		}
		SetScore(response.spinResponse.getBouns().bonusC.getTotalScore());
		yield return new WaitForSeconds(3f);
		yield return OpenBlack(true);
		SetScore(int.Parse(response.spinResponse.getScore()));
		this.bonusC.Destory();
		bonusTotalScore.Destory();
		imageBonusScore.gameObject.SetActive(false);
		Witch_Controller.Instance.renderTexture.gameObject.SetActive(true);
		Witch_Controller.Instance.gameObject.SetActive(true);
		AudioManager.instance.BGM_Change(BGM.BGM_Magic_Main, 0.8f, isloop: true);
		yield return OpenBlack(false);
	}

	private IEnumerator ShowBonusD(Response response)
	{
		if (response.spinResponse.getBouns().bonusD == null)
		{
			yield break;
		}
		yield return Witch_Controller.Instance.Magic(Magic_Aluren.BounsType.密室);
		AudioManager.instance.BGM_Change(BGM.BGM_Magic_bonus, 0.7f, isloop: true);
		MagicBonusD bonusD = this.bonusD.Load<MagicBonusD>();
		IEnumerator play = bonusD.Play(response.spinResponse.getBouns().bonusD.getMultipleList(), response.spinResponse.getBouns().bonusD.getResultList(), delegate
		{
			return autoPlayData != null;
		}, SetBonusScore);
		SetScore(0);
		imageBonusScore.gameObject.SetActive(true);
		textBonusX.text = $"{slotBet.Bet}";
		textBonusScore.text = "0";
		Witch_Controller.Instance.renderTexture.gameObject.SetActive(false);
		Witch_Controller.Instance.gameObject.SetActive(false);
		yield return CloseLight();
		onUnfullChange.Invoke(response.unfullCount.ToString());
		yield return play;
		// A positive multiple adds the multiplier figure to the total screen; otherwise it shows
		// only the item score, the bet and the total.
		if (bonusD.multiple > 0)
		{
			yield return ShowBonusTotalScore(bonusD.itemScore, bonusD.multiple, slotBet.Bet, response.spinResponse.getBouns().bonusD.getTotalScore());
		}
		else
		{
			yield return ShowBonusTotalScore(bonusD.itemScore, slotBet.Bet, response.spinResponse.getBouns().bonusD.getTotalScore());
		}
		SetScore(response.spinResponse.getBouns().bonusD.getTotalScore());
		yield return new WaitForSeconds(3f);
		yield return OpenBlack(true);
		this.bonusD.Destory();
		SetScore(int.Parse(response.spinResponse.getScore()));
		bonusTotalScore.Destory();
		imageBonusScore.gameObject.SetActive(false);
		Witch_Controller.Instance.renderTexture.gameObject.SetActive(true);
		Witch_Controller.Instance.gameObject.SetActive(true);
		AudioManager.instance.BGM_Change(BGM.BGM_Magic_Main, 0.8f, isloop: true);
		yield return OpenBlack(false);
	}

	private void SetBonusScore(int score)
	{
		textBonusScore.text = score.ToString();
	}

	/// <summary>
	/// Passes !open to the mask toggle and waits for its completion callback. If Toggle throws, the
	/// wait is marked finished so the coroutine cannot hang.
	/// </summary>
	private IEnumerator OpenBlack(bool open)
	{
		bool isEnd = false;
		try
		{
			AlphaMaskUI.Instance.Toggle(!open, 1f, AlphaMaskUI.MaskType.Normal, delegate
			{
				isEnd = true;
			});
		}
		catch
		{
			isEnd = true;
		}
		while (!isEnd)
		{
			yield return null;
		}
	}

	/// <summary>
	/// The light is reset to full scale and alpha, and earlier tweens are killed. It then fades
	/// over 1 s while shrinking over 0.5 s, and only the shrink is awaited.
	/// </summary>
	private IEnumerator CloseLight()
	{
		imageLight.transform.localScale = Vector3.one;
		imageLight.DOKill();
		Color color = imageLight.color;
		color.a = 1f;
		imageLight.color = color;
		imageLight.DOFade(0f, 1f);
		yield return imageLight.transform.DOScale(0f, 0.5f).Coroutine();
	}

	/// <summary>
	/// Only wins above 0 are handled. The collect click applies the pending money update and
	/// flashes the score down to 0, and in auto-play the click is raised once by itself. Afterwards
	/// the line loop started in Win is stopped.
	/// </summary>
	private IEnumerator Score(Response response)
	{
		if (int.Parse(response.spinResponse.getScore()) <= 0)
		{
			yield break;
		}
		isScoreing = false;
		bool isEnd = false;
		onScoreClick.AddListener(delegate
		{
			AudioManager.instance.EffectSound_Play(EffectSound.Play_event_gotscore);
            ((MainStage)StageManager.instance.getStageByType(StageType.STAGE_MAIN)).UpdatePlayerAttribute(UIManager.instance.GetUI<MagicUI>().m_dataScoreMoneyUpdate);
			// On the first click the flash starts from the full win. A click while it is still
			// running starts it again from 0. The completion callback ends the wait, disables the
			// button and removes every onScoreClick listener, this one included.
			flashScore.StartFlashByUpdate(isScoreing ? 0.0 : int.Parse(response.spinResponse.getScore()), 0.0, "F0", delegate
			{
				AudioManager.instance.EffectSound_Play(EffectSound.Play_event_gotscorenow);
				isScoreing = false;
				isEnd = true;
				buttonScore.interactable = false;
				onScoreClick.RemoveAllListeners();
			});
			isScoreing = true;
		});
		bool isAutoScore = false;
		while (!isEnd)
		{
			if (autoPlayData != null && !isAutoScore)
			{
				onScoreClick.Invoke();
				isAutoScore = true;
			}
			yield return null;
		}
		if (setLineLoopStop != null)
		{
			setLineLoopStop();
		}
		yield return null;
	}

	/// <summary>
	/// Each cell index is mapped through Response.order to a reel and a mirrored row. Images on
	/// reels 0, 2 and 4 go in one group and those on reels 1 and 3 in the other, for the two groups
	/// that symbolJump.Jump takes. Any other reel value is ignored.
	/// </summary>
	public void Jump(int[] indexs, Action onEnd, out Action setBreak)
	{
		List<Image> imageList = new List<Image>();
		List<Image> list = new List<Image>();
		foreach (int index in indexs)
		{
			int[] value = Response.order[index];
			switch (value[0])
			{
			case 0:
			case 2:
			case 4:
				imageList.Add(slotMachine.symbolImages[value[0]][6 - value[1]]);
				break;
			case 1:
			case 3:
				list.Add(slotMachine.symbolImages[value[0]][6 - value[1]]);
				break;
			}
		}
		symbolJump.Jump(imageList.ToArray(), list.ToArray(), onEnd, out setBreak);
	}

	/// <summary>
	/// Shows a seat's saved state: it fades in, publishes the machine id and unfull count, and
	/// fast-spins the reels to the given screen, stopping them at once. Both reel coroutines and
	/// setAllStop are replaced by this call.
	/// </summary>
	public void SetSeatData(int machineID, int unfull, List<int> screen)
	{
		StartCoroutine(OpenBlack(false));
		onMachineIDChange.Invoke(machineID.ToString());
		onUnfullChange.Invoke(unfull.ToString());
		slotMachine.slotMachine.speed = 1000f;
		IEnumerator[] array = slotMachine.Spin(delegate
		{
		}, out var setResult, out setAllStop);
		for (int i = 0; i < array.Length; i++)
		{
			StartCoroutine(array[i]);
		}
		Queue<int>[] screenResult2 = new Queue<int>[slotMachine.slotMachine.SlotCount];
		screenResult2 = new Response().ScreenResultProcess(new Response().ScreenProcess(screen));
		setResult(screenResult2);
		setAllStop();
		slotMachine.slotMachine.speed = 1f;
	}

	/// <summary>
	/// Runs two steps in series. The first sends the history request with the hall type and seat
	/// id, and the second stores the reply in mRecordAllData only when its error code counts as
	/// success.
	/// </summary>
	public void GetAllRecordData(MessageTypeID C___HISTORY_DATA, MessageTypeID S___HISTORY_DATA)
	{
		Action<object, Action<object>> action = delegate(object obj, Action<object> onEnd)
		{
			SlotBasicGameMessageRequest request = new SlotBasicGameMessageRequest();
			request.setHalltype(User.instance.GameType);
			request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
			MessageHandler.instance.send(C___HISTORY_DATA, S___HISTORY_DATA, request, delegate(object o)
			{
				onEnd(o);
			});
		};

		Action<object, Action<object>> action2 = delegate(object obj, Action<object> onEnd)
		{
			SMAGICHistoryDataResponse sMAGICHistoryDataResponse = (SMAGICHistoryDataResponse)obj;
			string returnCode = sMAGICHistoryDataResponse.getErrorCode().ToString();
			if (MessageErrorCodeManager.instance.CheckReturnSucess(returnCode))
			{
				mRecordAllData = sMAGICHistoryDataResponse;
			}
		};

        Action<object, Action<object>>[] actions = new Action<object, Action<object>>[2] { action, action2 };
		Series.InvokeSeries(actions);
	}

	public void OnBoardClick()
	{
		if (HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space] != null)
		{
			HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space]();
		}
	}

	/// <summary>
	/// Each enable starts at bet 0 with no saved card bet.
	/// </summary>
	private void OnEnable()
	{
		slotBet.Bet = 0;
		betTemp = -1;
		AudioManager.instance.BGM_Change(BGM.BGM_Magic_Main, 0.8f, isloop: true);
	}

	private void OnDisable()
	{
		HotKeyManager.ClearGameHotKey();
	}

	private void Start()
	{
		// For any bet other than "0", the all-line panel is shown and every text in it is set to
		// the parsed bet times oneBetMoney divided by 42.
		slotBet.onBetChange.AddListener(delegate(string s)
		{
			if (!(s == "0"))
			{
				allLineBet.SetActive(true);
				Text[] componentsInChildren = allLineBet.GetComponentsInChildren<Text>();
				foreach (Text text in componentsInChildren)
				{
					text.text = (int.Parse(s) * slotBet.oneBetMoney / 42).ToString();
				}
			}
		});
		// Default shake handler. Attic replaces it during bonus A with one that also adds wilds.
		Witch_Controller.Instance.shake = delegate
		{
			StartCoroutine(Shake());
		};
	}
}
