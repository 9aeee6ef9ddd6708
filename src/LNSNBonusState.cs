/*
 * Runs the bonus round as a series of free spins, using coroutines started on the controller.
 * Begin reads the bonus result and starts an intro that resizes the reels and then spins. Each
 * spin stops the reels one by one with the current round's screen. Once every reel has reported
 * its stop, ShowResult queues drama scripts for a winning round and starts the drama controller.
 * When the dramas finish, bonusIndex moves to the next round in freegame, and play either spins
 * again or closes with a total score and a switch to a normal state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LNSNBonusState : LNSNStateBase
{
	/// <summary>
	/// The bonus result is cached at Begin. bonusCount is the length of its freegame list, and
	/// bonusIndex, starting at zero, selects the current round everywhere.
	/// </summary>
	private LNSNBounsResult bonusResult;

	private int bonusIndex;

	private int bonusCount;

	/// <summary>
	/// Holds the answer given to Begin until the intro has resized the reels and calls base.Begin
	/// with it.
	/// </summary>
	private int[] initAnswer;

	public LNSNBonusState(LNSNSlotMachine controller, LnsnUI ui)
		: base(controller, ui)
	{
	}

	public override void Begin(int[] answer, List<LNSNDragonInfo> dragonList)
	{
		initAnswer = answer;
		bonusResult = spinResponse.getBouns();
		bonusCount = bonusResult.freegame.Count;
		_controller.StartCoroutine(ShowBonusGameStartAnimation());
	}

	private IEnumerator ShowBonusGameStartAnimation()
	{
		GC.Collect();
		yield return new WaitForSeconds(3f);
		waitingBonusObj.SetActive(m_gameData.isWaitingBonus);
		yield return new WaitForEndOfFrame();
		waitingImage.overrideSprite = waitingSprite[1];
		lnsnUI.ChangeUIState(LNSN_Game_State.BONUS_GAME);
		// Holds the intro while both the auto-play bonus flag and the waiting flag are set. It
		// resumes on the first frame after either one is cleared.
		while (m_gameData.AutoPlayData.isBonousOrFreestop && m_gameData.isWaitingBonus)
		{
			yield return new WaitForEndOfFrame();
		}
		dragonGod.Play("Roar");
		AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Dragon_Roar, force_play: false, 0f, 0.8f);
		AudioManager.instance.BGM_Change(BGM.BGM_Dragon_Bonus, 0.9f, isloop: true);
		bonusGameStart_Word.Play("BonusGameStart_Word");
		bonusGameStart.Play("BonusGameStart");
		yield return new WaitForSeconds(3f);
		int[] bonusType = null;
		// Sets reel heights from the bonus type. BOUNS_333 gives 3 rows on every reel, BOUNS_343
		// gives 3,4,3,4,3, and any other value gives 3,4,5,4,3. Only the first slotLen entries are
		// applied.
		if (spinResponse.getBouns().bounstype == "BOUNS_333")
		{
			bonusType = new int[5]
			{
				3,
				3,
				3,
				3,
				3
			};
		}
		else if (spinResponse.getBouns().bounstype == "BOUNS_343")
		{
			bonusType = new int[5]
			{
				3,
				4,
				3,
				4,
				3
			};
		}
		else
		{
			bonusType = new int[5]
			{
				3,
				4,
				5,
				4,
				3
			};
		}
		for (int i = 0; i < slotLen; i++)
		{
			slotList[i].SetGridSize(bonusType[i]);
		}
		for (int j = 0; j < slotAryBG_Image.Length; j++)
		{
			slotAryBG_Image[j].sprite = slotAryBG_Sprite[1];
		}
		// base.Begin runs only after the grid sizes and backgrounds are set, and the first spin
		// follows 1.2 seconds later.
		base.Begin(initAnswer, null);
		yield return new WaitForSeconds(1.2f);
		StartSpin(_betCount);
	}

	public override void StartSpin(int betCount)
	{
		base.StartSpin(betCount);
		_controller.StartCoroutine(AfterStartSpin());
	}

	private void BonusDataHandler()
	{
		// Only a round with a positive score queues the show-all and combo dramas. Otherwise
		// ShowResult starts the drama controller without adding any.
		if (bonusResult.freegame[bonusIndex] != null && bonusResult.freegame[bonusIndex].score > 0)
		{
			LNSNShowAllResultHandler();
			LNSNShowComboResultHandler();
		}
	}

	private void PlayBonusShowAllSoundEffect()
	{
		AudioManager.instance.EffectSound_Play(EffectSound.Play_event_fire, force_play: false, 0f, 0.8f);
	}

	private void LNSNShowAllResultHandler()
	{
		int wildIndex = 0;
		int jasperIndex = 0;
		int dragonIndex = 0;
		ShowAllDrama showAllDrama = new ShowAllDrama(dramaController, true, PlayBonusShowAllSoundEffect, null);
		// Merges every winning way of the round into one, so a single show-all drama covers all
		// winning cells, and adds its score to the running TempScore.
		LNSNBingoWay allWay = CombineAllWayToOne(spinResponse.getBouns().freegame[bonusIndex].way);
		m_gameData.TempScore += allWay.score;
		showAllDrama.LnsnSymbolList = new List<SymbolBase>();
		int[] screen = spinResponse.getBouns().freegame[bonusIndex].screen.ToArray();
		int count = allWay.screenidx.Count;
		for (int i = 0; i < count; i++)
		{
			// Cells are flattened five per reel. For example, index 13 gives reel 2, row 3, and
			// screen[13] holds its value.
			int reel = allWay.screenidx[i] / 5;
			int row = allWay.screenidx[i] % 5;
			// Cells on reels flagged in showWildAry are skipped, so they add neither a break
			// transform nor a symbol.
			if (showWildAry[reel])
			{
				continue;
			}
			// Values 2, 1 and 11 take the next dragon, wild and jasper break transform, so the nth
			// such cell uses the nth transform. Any other value adds only the symbol.
			if (screen[reel * 5 + row] == 2)
			{
				showAllDrama.dragonRectTransform.Add(dragonBreakSymbol_RectTransformAry[dragonIndex]);
				dragonIndex++;
			}
			else if (screen[reel * 5 + row] == 1)
			{
				showAllDrama.breakRectTransform.Add(wildBreakSymbol_RectTransformAry[wildIndex]);
				wildIndex++;
			}
			else if (screen[reel * 5 + row] == 11)
			{
				showAllDrama.breakRectTransform.Add(jasperBreakSymbol_RectTransformAry[jasperIndex]);
				jasperIndex++;
			}
			showAllDrama.LnsnSymbolList.Add(slotList[reel].psdnSymbolAry[row]);
		}
		showAllDrama.extraSp = extraSprite;
		dramaController.IsLoop = false;
		dramaController.DramaScriptList.Add(showAllDrama);
	}

	/// <summary>
	/// Builds one WayDramaScript per combined way and adds each way's score to TempScore. It
	/// returns at once on a null or empty list.
	/// </summary>
	private void LNSNWayResultHandler(List<LNSNBingoWay> result)
	{
		List<LNSNBingoWay> wayList = result;
		if (wayList == null || wayList.Count == 0)
		{
			return;
		}
		List<LNSNBingoWay> combinedWays = CheckAndCombineSameWay(wayList);
		int count = combinedWays.Count;
		for (int i = 0; i < count; i++)
		{
			m_gameData.TempScore += combinedWays[i].score;
			WayDramaScript wayDramaScript = new WayDramaScript(dramaController);
			wayDramaScript.WayScore = combinedWays[i].score;
			wayDramaScript.WayScore_RectTransform = WayScore_RectTransform;
			wayDramaScript.WayScoreText = WayScoreText;
			wayDramaScript.LnsnSymbolList = new List<SymbolBase>();
			int[] screen = spinResponse.getScreensymbol().ToArray();
			int idxCount = combinedWays[i].screenidx.Count;
			for (int j = 0; j < idxCount; j++)
			{
				int reel = combinedWays[i].screenidx[j] / 5;
				int row = combinedWays[i].screenidx[j] % 5;
				if (screen[reel * 5 + row] == 1)
				{
					// A cell with value 1 or 11 gives the script a copy of the whole wild or
					// jasper break array.
					wayDramaScript.wildBreakRectTransform = new List<RectTransform>(wildBreakSymbol_RectTransformAry);
				}
				else if (screen[reel * 5 + row] == 11)
				{
					wayDramaScript.jasperBreakRectTransform = new List<RectTransform>(jasperBreakSymbol_RectTransformAry);
				}
				wayDramaScript.LnsnSymbolList.Add(slotList[reel].psdnSymbolAry[row]);
			}
			dramaController.IsLoop = false;
			dramaController.DramaScriptList.Add(wayDramaScript);
		}
	}

	private void LNSNShowComboResultHandler()
	{
		// The combo drama shows the 1-based round number and the round score. Its flag is set when
		// the score is at least 5 × BetCount × ONE_BET_MONEY; for example, a bet count of 10 with
		// 2 per bet gives 100. ChangeScore pushes TempScore to the UI.
		ShowComboDrama script = new ShowComboDrama(dramaController, bonusComboGroup, bonusComboImage, bonusComboIndexText, (bonusIndex + 1).ToString(), bonusComboScoreText, spinResponse.getBouns().freegame[bonusIndex].score.ToString(), dragonGod, spinResponse.getBouns().freegame[bonusIndex].score >= 5 * m_gameData.BetCount * lnsnUI.ONE_BET_MONEY, ChangeScore);
		dramaController.DramaScriptList.Add(script);
	}

	private void ChangeScore()
	{
		lnsnUI.SetScore(m_gameData.TempScore);
	}

	protected override IEnumerator AfterStartSpin()
	{
		yield return new WaitForEndOfFrame();
		// Dragon effects run only when this round's entry exists, but the reel-stop coroutine
		// starts either way.
		if (spinResponse.getBouns() != null && spinResponse.getBouns().freegame != null && spinResponse.getBouns().freegame[bonusIndex] != null)
		{
			List<LNSNDragonInfo> dragonList = new List<LNSNDragonInfo>();
			// Takes the round's first five dragon entries.
			for (int i = 0; i < 5; i++)
			{
				LNSNDragonInfo dragonInfo = spinResponse.getBouns().freegame[bonusIndex].dragon[i];
				dragonList.Add(dragonInfo);
			}
			_controller.StartCoroutine(CheckSwimDragonAnimation(dragonList));
		}
		_controller.StartCoroutine(DelayStopAllSpin());
	}

	private IEnumerator CheckSwimDragonAnimation(List<LNSNDragonInfo> info)
	{
		_controller.StartCoroutine(PlaySwimDragonAnimation(info, null));
		yield return new WaitForSeconds(0.2f);
		for (int i = 0; i < info.Count; i++)
		{
			if (info[i].showild)
			{
				// After the 0.2 second delay, each dragon flagged showild lights the wild effect
				// on the reel given by its wheelidx.
				_controller.StartCoroutine(slotList[info[i].wheelidx].PlayWildEffect(active: true));
			}
		}
	}

	protected override IEnumerator DelayStopAllSpin()
	{
		if (!CheckSlotList())
		{
			yield break;
		}
		List<List<int>> answerAry = new List<List<int>>();
		int symbolCount = spinResponse.getBouns().freegame[bonusIndex].screen.Count;
		// Splits the flat screen into one list per reel, five values each: indices 0–4 go to reel
		// 0 and 5–9 go to reel 1.
		for (int i = 0; i < symbolCount; i++)
		{
			int symbolIndex = i / 5;
			if (i % 5 == 0)
			{
				answerAry.Add(new List<int>());
			}
			answerAry[symbolIndex].Add(spinResponse.getBouns().freegame[bonusIndex].screen[i]);
		}
		int j = 0;
		while (j < slotLen)
		{
			int[] ans = answerAry[j].ToArray();
			// Waits until OnStopSpinFinished has counted the previous reel's stop, so reels stop
			// strictly in order.
			while (j != stopCount)
			{
				yield return new WaitForEndOfFrame();
			}
			// The first reel waits 0.5 seconds before stopping, and each later reel waits 0.1
			// seconds after the one before it.
			float intervalTime = (j == 0) ? 0.5f : 0.1f;
			while (intervalTime > 0f)
			{
				intervalTime -= Time.deltaTime;
				yield return new WaitForEndOfFrame();
			}
			slotList[j].StopSpin(j, ans, OnStopSpinFinished);
			j++;
		}
		isStartSpin = false;
		isStopSpin = false;
	}

	protected override void OnStopSpinFinished()
	{
		AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Dragon_Stop, force_play: false, 0f, 0.8f);
		// stopCount is shared with DelayStopAllSpin. Resetting it to zero after the last reel
		// prepares it for the next spin.
		stopCount++;
		if (stopCount == slotLen)
		{
			stopCount = 0;
			_controller.StartCoroutine(ShowResult());
		}
	}

	protected override IEnumerator ShowResult()
	{
		yield return new WaitForSeconds(0.5f);
		BonusDataHandler();
		dramaController.OnDramaStart();
	}

	public override void AllDramaExecuteFinished()
	{
		// This method is registered as the controller's OnAllDramaExecuteFinished. After the last
		// round, bonusIndex equals bonusCount and the end animation plays instead of another spin.
		bonusIndex++;
		if (bonusIndex == bonusCount)
		{
			_controller.StartCoroutine(ShowBonusGameEndAnimation());
			return;
		}
		dramaController.ResetSelf();
		// Clearing the handler before assigning it leaves exactly this one handler on the reset
		// controller.
		dramaController.OnAllDramaExecuteFinished = null;
		dramaController.OnAllDramaExecuteFinished = AllDramaExecuteFinished;
		StartSpin(_betCount);
	}

	private IEnumerator ShowBonusGameEndAnimation()
	{
		Debuger.Log("顯示結算畫面");
		AudioManager.instance.EffectSound_Play(EffectSound.Play_event_clearing_word, force_play: false, 0f, 0.8f);
		int allBonusScore = 0;
		// The closing total sums every round's score from the response, not TempScore.
		for (int i = 0; i < bonusCount; i++)
		{
			allBonusScore += spinResponse.getBouns().freegame[i].score;
		}
		bonusGameEnd_Text.text = allBonusScore.ToString();
		yield return new WaitForSeconds(1.2f);
		AudioManager.instance.EffectSound_Play(EffectSound.Play_event_clearing_end, force_play: false, 0f, 0.8f);
		float time = 0f;
		bonusGameEnd_Transparent.localScale = Vector3.one;
		Vector3 initVector3 = bonusGameEnd_Word.localScale;
		// Each step adds 0.08 and waits 0.02 seconds, so the loop runs 13 steps (time 0 to 0.96)
		// before the scale is snapped to its target.
		while (time < 1f)
		{
			bonusGameEnd_Word.localScale = Vector3.Lerp(initVector3, Vector3.one, time);
			time += 0.08f;
			yield return new WaitForSeconds(0.02f);
		}
		bonusGameEnd_Word.localScale = Vector3.one;
		yield return new WaitForSeconds(1.5f);
		time = 0f;
		initVector3 = bonusGameEnd_Word.localScale;
		while (time < 1f)
		{
			bonusGameEnd_Word.localScale = Vector3.Lerp(initVector3, Vector3.zero, time);
			time += 0.08f;
			yield return new WaitForSeconds(0.02f);
		}
		bonusGameEnd_Word.localScale = Vector3.zero;
		bonusGameEnd_Transparent.localScale = Vector3.zero;
		yield return new WaitForSeconds(0.5f);
		// Clears wild effects on every reel before play returns to the normal state.
		for (int j = 0; j < slotLen; j++)
		{
			slotList[j].SetWildEffect(p_isShow: false);
		}
		SlotBasicGameMessageRequest cMessage = new SlotBasicGameMessageRequest();
		MessageHandler.instance.send(MessageTypeID.C_SLOT_MARQUEEPOST, cMessage, null, needShowWaitUI: false, ModuleIDType.DYNAMIC);
		// The new normal state starts from the spin response's screen symbols and dragon list.
		_controller.SetState(new LNSNNormalState(_controller, lnsnUI), spinResponse.getScreensymbol().ToArray(), spinResponse.getDragon(), spinResponse);
	}
}
