/*
 * Drives the slot machine's on-screen panel: coin counters, bet and bonus lamps, the spin button,
 * three reel stop buttons, the auto-play panel and the animated digit displays. The game calls the
 * public methods. The panel calls back into the PachinSlotGameController held in m_GameControl to
 * spin, stop a reel or start auto-play, so that controller must be assigned before Start reads it.
 * Coins are shown in two steps: SetWinCoins or SetWinCoinsLocal records the win and animates the
 * bet being paid, then AddWinAndOwn counts the win onto the shown total and runs a callback. Start
 * registers hot keys and OnDestroy clears them.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public partial class UIPachinSlot : MonoBehaviour
{
	#region SERIALIZE

	[SerializeField]
	private Button m_TableBtn;
	[SerializeField]
	private Button m_InfoBtn;

	[SerializeField]
	private GameObject m_RBBGroup1, m_RBBGroup2;
	[SerializeField]
	private UIPachinSlotRBB m_RBBTable;

	[SerializeField]
	private Text m_MachineNumber;
	[SerializeField]
	private Text m_Coins;
	[SerializeField]
	private Text m_WinCoins;
	[SerializeField]
	private Text m_BonusTimes;
	[SerializeField]
	private GameObject m_ReplayLight;
	[SerializeField]
	private GameObject[] m_BetLight;
	[SerializeField]
	private GameObject m_BigLight;
	[SerializeField]
	private GameObject m_RegLight;

	[SerializeField]
	private Button m_SpinBtn;
	[SerializeField]
	private UIPachinSlotButton[] m_StopButton;
	[SerializeField]
	private UIPachinSlotButton[] m_GlassStopButton;
	[SerializeField]
	private GameObject[] m_GlassButton;
	[SerializeField]
	private Animator m_BigWinLightAnim;
	[SerializeField]
	private Image m_SpinBtnColor;
	[SerializeField]
	private Sprite[] m_AutoPlaySprite;
	[SerializeField]
	private Text m_AutoPlayTimeText;
	[SerializeField]
	private Image m_AutoPlayImg;
	[SerializeField]
	private Sprite[] HotKeySpinSprite;
	[SerializeField]
	private GameObject m_SpinInitBG;

	[SerializeField]
	private ResourcePrefab m_IntroductionLoader;
	[SerializeField]
	private GameObject m_ShineLogo;

	[SerializeField]
	private GameObject m_DebugLogObj;

	#endregion
	/// <summary>
	/// SetWinCoins and SetWinCoinsLocal skip the bet animation while this is true and then reset it
	/// to false. GetWin lights the replay lamp from it.
	/// </summary>
	[HideInInspector]
	public bool m_IsReplay;
	[HideInInspector]
	public bool m_Is1GLain;

	public int m_SpinCost { get; set; }
	public PachinSlotGameController m_GameControl { get; set; }
	private bool m_IsShowRBB = true;

	/// <summary>
	/// m_WinValue is this round's win, m_OwnValue the balance including it, and m_ShowOwn the
	/// figure currently on screen, which GetWin counts up toward m_OwnValue.
	/// </summary>
	private int m_WinValue;
	private int m_OwnValue;
	private int m_ShowOwn;
	private Action m_DoneCallBack;
	/// <summary>
	/// Number of stop buttons currently held down: +1 on press, -1 on release. Both handlers return
	/// early during auto-play or spin time-up, so the pairs stay balanced unless that state changes
	/// while a button is held.
	/// </summary>
	private int m_PressBtnCnt;
	/// <summary>
	/// Indexed by display type 0 to 2. Each entry is created on first use from the prefab of the
	/// same index in m_DigPrefabName.
	/// </summary>
	private UIPachinSlotDigital[] m_Digital = new UIPachinSlotDigital[3];
	private string[] m_DigPrefabName = new string[] { "UI_SDigital_g", "UI_SDigital_r", "Digital" };
	private AutoPlayData m_AutoPlayData;
	/// <summary>
	/// Auto-play rounds left, decremented once per round in CheckStopAutoInEnd.
	/// </summary>
	private int m_AutoTimes;

	private AutoPlayController m_AutoPlayControl;

	void Start()
	{
		m_OwnValue = GetOwnCoins();
		m_Coins.text = m_OwnValue.ToString();
		// The machine id is zero-padded to four digits, e.g. 7 becomes "0007".
		if (!m_GameControl.m_IsLocalModel)
			m_MachineNumber.text = StringTable_AMFConfig.instance.GetString(21410) + " " + User.instance.seatData.CurrentSeatData.getMachineid().ToString("0000");

		if (GlobalManager.m_ServerResponse != null)
		{
			// The stored server response is cast to the seat-verify type. Its bonus data, if any,
			// fills the bonus counter; otherwise the counter is cleared.
			var reward = ((SPACHISLOTDoSeatVerifyResponse)GlobalManager.m_ServerResponse).getBonusData();
			if (reward != null)
			{
				SetBonusTimes(reward.getRounds());
			}
			else
			{
				SetBonusTimes(string.Empty);
			}
		}

		SetHotKey();

		// All stop buttons start disabled until a spin enables them.
		for (int i = 0; i < m_StopButton.Length; i++)
			SetStopButton(i, false);

		if (UtilityConfig.GetGameSetting().Debuglog)
			m_DebugLogObj.SetActive(true);
	}

	/// <summary>
	/// Set while SpinAll runs, so repeated hot-key presses are ignored during the 0.15 second
	/// button flash.
	/// </summary>
	bool m_IsShowSpin = false;
	#region UI BUTTON CLICK

	public void OnTableBtnClick()
	{
		m_RBBTable.RBBTableSwitch();
	}

	#endregion

	#region UI CALL BY GAME
	/// <summary>
	/// Convert.ToInt32 throws on text that is not a number. Example: balance 100, cost 3, win "15"
	/// leaves 100 on screen, and SpinCost counts the display from 103 down to 100. AddWinAndOwn
	/// later counts it up to 115.
	/// </summary>
	public void SetWinCoins(string s, int bonusTotal = -1, bool showCost = true)
	{
		m_WinValue = Convert.ToInt32(s);
		m_ShowOwn = GetOwnCoins();
		m_OwnValue = m_ShowOwn + m_WinValue;
		m_Coins.text = m_ShowOwn.ToString();
		if (!m_IsReplay && showCost)
			StartCoroutine(SpinCost(bonusTotal));
		m_IsReplay = false;
	}

	/// <summary>
	/// Local-mode balance, starting at 2000 and changed each round by win minus cost, e.g. 2000 +
	/// 15 - 3 = 2012. The screen then shows the balance minus the win until GetWin adds it.
	/// </summary>
	private int m_LocalOwnValue = 2000;
	public void SetWinCoinsLocal(int d)
	{
		m_WinValue = d;

		m_LocalOwnValue = m_LocalOwnValue + d - m_SpinCost;
		m_OwnValue = GetOwnCoins();
		m_ShowOwn = m_OwnValue - m_WinValue;
		m_Coins.text = m_ShowOwn.ToString();

		if (!m_IsReplay)
			StartCoroutine(SpinCost(0));
		m_IsReplay = false;
	}

	public void ShowNowCoin()
	{
		m_Coins.text = GetOwnCoins().ToString();
	}

	/// <summary>
	/// Turns all bet lamps off. After 0.05 s it can show bonusTotal minus cost on digit display 1.
	/// It then takes one coin per 0.1 s off the display, lighting one bet lamp per coin, so
	/// m_BetLight needs at least m_SpinCost entries.
	/// </summary>
	private IEnumerator SpinCost(int bonusTotal)
	{
		for (int i = 0; i < m_BetLight.Length; i++)
			m_BetLight[i].SetActive(false);

		yield return Yielders.GetWaitForSeconds(0.05f);
		if (bonusTotal != -1)
			ShowNumber(bonusTotal - m_SpinCost, 1);

		int coin = m_ShowOwn + m_SpinCost;
		for (int i = 0; i < m_SpinCost; i++)
		{
			coin--;
			m_Coins.text = coin.ToString();
			m_BetLight[i].SetActive(true);
			yield return Yielders.GetWaitForSeconds(0.1f);
		}
	}

	public void DirectCostCoin(int bonusTotal)
	{
		StartCoroutine(DirectCost(bonusTotal));
	}

	/// <summary>
	/// Same as SpinCost, but counts down from m_OwnValue, so the display ends at m_OwnValue minus
	/// the cost instead of at m_ShowOwn.
	/// </summary>
	private IEnumerator DirectCost(int bonusTotal)
	{
		for (int i = 0; i < m_BetLight.Length; i++)
			m_BetLight[i].SetActive(false);

		yield return Yielders.GetWaitForSeconds(0.05f);
		if (bonusTotal != -1)
			ShowNumber(bonusTotal - m_SpinCost, 1);

		int coin = m_OwnValue;
		for (int i = 0; i < m_SpinCost; i++)
		{
			coin--;
			m_Coins.text = coin.ToString();
			m_BetLight[i].SetActive(true);
			yield return Yielders.GetWaitForSeconds(0.1f);
		}
	}

	public void ShowBetLight()
	{
		for (int i = 0; i < m_SpinCost; i++)
			m_BetLight[i].SetActive(true);
	}

	public void AddWinAndOwn(Action cb)
	{
		m_DoneCallBack = cb;
		StartCoroutine(GetWin());
	}

	/// <summary>
	/// Adds one coin per step, taking 0.06 s a step for wins above 10 and 0.1 s otherwise. For
	/// example, a win of 20 takes 1.2 s, then the win field holds for 1 s before resetting. Bet
	/// lamps stay lit during a replay. The callback runs once and is then cleared.
	/// </summary>
	private IEnumerator GetWin()
	{
		m_ReplayLight.SetActive(m_IsReplay);

		int size = m_WinValue;
		int win = 0;
		float delay = 0.1f;
		if (size > 10)
			delay = 0.06f;

		for (int i = 0; i < size; i++)
		{
			m_ShowOwn++;
			m_Coins.text = m_ShowOwn.ToString();
			win++;
			m_WinCoins.text = win.ToString();

			yield return Yielders.GetWaitForSeconds(delay);
		}

		yield return Yielders.GetWaitForSeconds(1f);
		m_WinCoins.text = "0";

		if (!m_GameControl.IsReplay())
		{
			for (int i = 0; i < m_BetLight.Length; i++)
				m_BetLight[i].SetActive(false);
		}

		if (m_DoneCallBack != null)
			m_DoneCallBack();
		m_DoneCallBack = null;
	}

	public void ShowSpinCoins()
	{
		m_Coins.text = m_OwnValue.ToString();
		m_WinCoins.text = "0";
		m_ReplayLight.SetActive(false);
	}

	/// <summary>
	/// The spin button is tinted white only when lit and auto-play is off; otherwise it is gray.
	/// </summary>
	public void SetSpinButtonLight(bool shine)
	{
		if (shine && !m_GameControl.m_IsAutoPlay)
			m_SpinBtnColor.color = Color.white;
		else
			m_SpinBtnColor.color = Color.gray;
	}
	#endregion

	#region STOP BUTTON
	/// <summary>
	/// The press is counted before the spin checks. A reel is stopped only if it is still spinning,
	/// its button is enabled and fewer than three buttons are held, so pressing all three together
	/// stops nothing.
	/// </summary>
	public void OnPressStopDown(int idx)
	{
		if (m_GameControl.m_IsAutoPlay || m_GameControl.m_IsSpinTimeUp)
			return;

		m_PressBtnCnt++;

		if (!m_GameControl.m_IsSpin || m_GameControl.m_IsStoping)
			return;

		var doing = m_GameControl.m_SpinSet[idx];

		if (doing.State != SpinRotation.emSpinState.Spinning)
			return;

		if (!m_StopButton[idx].IsEnable())
			return;

		if (m_PressBtnCnt >= 3)
			return;

		m_GameControl.StopSpin(idx);
	}

	/// <summary>
	/// After release, only buttons of reels still spinning return to normal; a stopped reel's
	/// button keeps the disabled sprite its own release set.
	/// </summary>
	public void OnPressStopUp(int idx)
	{
		if (m_GameControl.m_IsAutoPlay || m_GameControl.m_IsSpinTimeUp)
			return;

		m_PressBtnCnt--;
		ShowButtonNormal();
	}

	private void ShowButtonNormal()
	{
		if (m_GameControl.m_IsAutoPlay)
			return;

		for (int i = 0; i < m_StopButton.Length; i++)
		{
			if (m_GameControl.m_SpinSet[i].State == SpinRotation.emSpinState.Spinning)
			{
				m_StopButton[i].ShowNormal();
				m_GlassStopButton[i].ShowNormal();
			}
		}
	}

	public void DisableAllStopBtn()
	{
		for (int i = 0; i < m_StopButton.Length; i++)
		{
			m_StopButton[i].ShowDisable();
		}
	}

	public void DelayShowStopBtn(float d)
	{
		StartCoroutine(DisableStop(d));
	}

	private IEnumerator DisableStop(float d)
	{
		yield return Yielders.GetWaitForSeconds(d);
		ShowButtonNormal();
	}

	public void SetBigWinLight(bool show)
	{
		m_BigWinLightAnim.SetBool("Loop", show);
	}

	public UIPachinSlotButton GetStopButton(int idx)
	{
		return m_StopButton[idx];
	}

	/// <summary>
	/// Every space is doubled, e.g. "3 / 5" becomes "3  /  5".
	/// </summary>
	public void SetBonusTimes(string s)
	{
		if (s.Contains(" "))
			s = s.Replace(" ", "  ");

		m_BonusTimes.text = s;
	}

	public void ShowBonusPointLight(bool big, bool reg)
	{
		m_BigLight.SetActive(big);
		m_RegLight.SetActive(reg);
	}

	public void DiasbleInitBg()
	{
		m_SpinInitBG.SetActive(false);
	}

	#endregion

	#region AUTO PLAY

	/// <summary>
	/// Nothing opens during an end-of-round stop request, spin time-up or extra bonus. A press
	/// during auto-play asks the controller to stop at round end. Otherwise the panel is reused if
	/// it exists, or created once from the AutoPlayUI prefab with OnAutoPlayStart as its start
	/// callback.
	/// </summary>
	public void ShowAutoPlay()
	{
		if (m_GameControl.m_StopAutoInEnd)
			return;

		if (m_GameControl.m_IsSpinTimeUp)
			return;

		if (m_GameControl.m_IsExtraBonus)
			return;

		if (m_GameControl.m_IsAutoPlay)
		{
			m_GameControl.StopAutoInRoundEnd();
			return;
		}

		if (m_GameControl.IsGameSpin())
			return;

		if (m_AutoPlayControl != null)
		{
			m_AutoPlayControl.gameObject.SetActive(true);
			return;
		}

		var uiChoose = Instantiate(ResourceCenter.instance.getResource("AutoPlayUI", ".prefab", "Prefabs/UI/")) as GameObject;
		if (uiChoose != null)
		{
			uiChoose.transform.SetParent(transform, false);
			m_AutoPlayControl = uiChoose.GetComponent<AutoPlayController>();
			m_AutoPlayControl.AutoPlaySetting(OnAutoPlayStart, m_SpinCost, false, true);
			m_AutoPlayControl.OptionSetting_Switch(new bool[] { true, true, true, true, false, true, false, false, true, true });
			m_AutoPlayControl.Option_ChangeCoinName(60200651, 60200652);
		}
	}

	/// <summary>
	/// A play count of zero or less leaves buttons and state unchanged.
	/// </summary>
	private void OnAutoPlayStart(AutoPlayData ap)
	{
		m_AutoPlayData = ap;
		if (m_AutoPlayData.playcount > 0)
		{
			DisableAllButton();
			m_GameControl.AutoPlay();

			m_AutoTimes = m_AutoPlayData.playcount;
			ShowAutoTimes();
		}
	}

	/// <summary>
	/// Counts above 99999999 are shown as an infinity sign.
	/// </summary>
	private void ShowAutoTimes()
	{
		if (m_AutoTimes > 99999999)
			m_AutoPlayTimeText.text = "∞";
		else
			m_AutoPlayTimeText.text = m_AutoTimes.ToString();
	}

	public bool CheckStopAutoInSpin(int nowScene)
	{
		if (m_AutoPlayData == null)
			return false;

		// Auto-play stops mid-spin only when the scene matches an option the player enabled; with
		// no settings yet, it never stops.
		if (nowScene == PACHISLOTDisplayData.SCENE_HIGH_ACCURACY && m_AutoPlayData.isHightSure)
			return true;

		if (nowScene == PACHISLOTDisplayData.SCENE_EAGLE_HUNTING && m_AutoPlayData.isHunter)
			return true;

		return false;
	}

	public bool CheckStopAutoInEnd(int nextScene)
	{
		if (m_AutoPlayData == null)
			return false;

		// Score and coin limits are checked before the round is counted, so a round stopped by a
		// limit leaves m_AutoTimes unchanged. Example: with 1 round left, the count drops to 0 and
		// play stops.
		if (m_AutoPlayData.isScoreover && m_WinValue >= m_AutoPlayData.valueScoreover)
			return true;

		if (m_AutoPlayData.isCoinOver && m_OwnValue >= m_AutoPlayData.valueCoinOver)
			return true;

		if (m_AutoPlayData.isCoinLess && m_OwnValue <= m_AutoPlayData.valueCoinLess)
			return true;

		m_AutoTimes--;
		ShowAutoTimes();
		if (m_AutoTimes <= 0)
			return true;

		if (nextScene == PACHISLOTDisplayData.SCENE_BONUS_PICK && m_AutoPlayData.isBonousOrFreestop)
			return true;

		if (nextScene == PACHISLOTDisplayData.SCENE_BONUS_MAN && m_AutoPlayData.isBonousOrFreestop)
			return true;

		return false;
	}

	public bool IsFastStop()
	{
		if (m_AutoPlayData == null)
			return false;

		return m_AutoPlayData.isAutoAllStop;
	}

	/// <summary>
	/// Only switches the auto-play icon and shows or hides the remaining-count text.
	/// </summary>
	public void ShowAutoPlay(bool isAuto)
	{
		m_AutoPlayImg.sprite = m_AutoPlaySprite[isAuto ? 1 : 0];
		m_AutoPlayTimeText.gameObject.SetActive(isAuto);
	}

	public void DisableAllButton()
	{
		SetButtonState(false, false);
	}

	/// <summary>
	/// Re-enables spin and the glass buttons but leaves stop button sprites and the spin tint
	/// unchanged.
	/// </summary>
	public void EnableAllButton()
	{
		m_SpinBtn.interactable = true;
		for (int i = 0; i < m_GlassButton.Length; i++)
			m_GlassButton[i].SetActive(true);
	}

	public void SetSpinButton(bool enable)
	{
		m_SpinBtn.interactable = enable;
		SetSpinButtonLight(enable);
	}

	public void SetStopButton(int idx, bool enable)
	{
		if (enable)
			m_StopButton[idx].ShowNormal();
		else
			m_StopButton[idx].ShowDisable();
	}

	public void SetSpinEnable(bool enable)
	{
		m_SpinBtn.interactable = enable;
	}

	/// <summary>
	/// m_GlassButton is indexed alongside m_StopButton, so it needs at least as many entries.
	/// </summary>
	private void SetButtonState(bool spinEnable, bool stopEnable)
	{
		m_SpinBtn.interactable = spinEnable;
		SetSpinButtonLight(spinEnable);
		for (int i = 0; i < m_StopButton.Length; i++)
		{
			if (stopEnable)
				m_StopButton[i].ShowNormal();
			else
				m_StopButton[i].ShowDisable();

			m_GlassButton[i].SetActive(stopEnable);
		}
	}

	#endregion

	#region NUMBER ANIM
	/// <summary>
	/// Types past the last display and negative counts are ignored. A zero delayShow shows the
	/// number at once; any positive delay hands the rest to DelayShowNumber. A new display is
	/// placed at sibling index 2 under this panel.
	/// </summary>
	public void ShowNumber(int cnt, int type, float delayShow = 0, float delayClose = 0)
	{
		if (type >= m_Digital.Length || cnt < 0)
			return;

		if (m_Digital[type] != null)
		{
			if (delayShow == 0f)
				ShowNumberObj(cnt, type);

			if (delayShow > 0f || delayClose > 0f)
				StartCoroutine(DelayShowNumber(cnt, type, delayShow, delayClose));
			return;
		}

		var go = Instantiate(ResourceCenter.instance.getResource(m_DigPrefabName[type], ".prefab", "Prefabs/UI/")) as GameObject;
		if (go != null)
		{
			go.transform.SetParent(transform, false);
			go.transform.SetSiblingIndex(2);
			m_Digital[type] = go.GetComponent<UIPachinSlotDigital>();

			if (delayShow == 0f)
				ShowNumberObj(cnt, type);

			if (delayShow > 0f || delayClose > 0f)
				StartCoroutine(DelayShowNumber(cnt, type, delayShow, delayClose));
		}
	}

	/// <summary>
	/// With delayClose 0 the number stays on screen.
	/// </summary>
	private IEnumerator DelayShowNumber(int cnt, int type, float delayShow, float delayClose)
	{
		yield return Yielders.GetWaitForSeconds(delayShow);

		if (delayShow > 0f)
			ShowNumberObj(cnt, type);

		yield return Yielders.GetWaitForSeconds(delayClose);

		if (delayClose > 0f)
			CloseNumberObj(type);
	}

	private void ShowNumberObj(int cnt, int type)
	{
		m_Digital[type].gameObject.SetActive(true);
		m_Digital[type].ShowAnim(cnt, type);
	}

	public void CloseNumberObj(int idx)
	{
		if (idx < m_Digital.Length && m_Digital[idx] != null)
		{
			m_Digital[idx].gameObject.SetActive(false);
		}
	}

	public void CloseAllNumberObj()
	{
		for (int i = 0; i < m_Digital.Length; i++)
		{
			if (m_Digital[i] != null)
			{
				m_Digital[i].gameObject.SetActive(false);
			}
		}
	}

	#endregion

	#region HOT KEY

	private void SetHotKey()
	{
		// Space spins. Keys 1 to 3 press and release that reel's stop and then force its button
		// disabled, but only while a spin runs and no stop is in progress.
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space] = (() =>
		{
			PressSpin();
		});
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.Key1] = (() =>
		{
			if (!m_GameControl.m_IsSpin || m_GameControl.m_IsStoping)
				return;

			OnPressStopDown(0);
			OnPressStopUp(0);
			m_StopButton[0].ShowDisable();
		});
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.Key2] = (() =>
		{
			if (!m_GameControl.m_IsSpin || m_GameControl.m_IsStoping)
				return;

			OnPressStopDown(1);
			OnPressStopUp(1);
			m_StopButton[1].ShowDisable();
		});
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.Key3] = (() =>
		{
			if (!m_GameControl.m_IsSpin || m_GameControl.m_IsStoping)
				return;

			OnPressStopDown(2);
			OnPressStopUp(2);
			m_StopButton[2].ShowDisable();
		});
	}

	private void PressSpin()
	{
		if (m_IsShowSpin)
			return;

		m_IsShowSpin = true;
		StartCoroutine(SpinAll());
	}

	private IEnumerator SpinAll()
	{
		m_SpinBtn.image.sprite = HotKeySpinSprite[1];
		// The sprite flashes even when no spin starts because one is already running or stopping.
		if (!m_GameControl.m_IsSpin && !m_GameControl.m_IsStoping)
			m_GameControl.SpinAll();

		yield return Yielders.GetWaitForSeconds(0.15f);
		m_SpinBtn.image.sprite = HotKeySpinSprite[0];
		m_IsShowSpin = false;
	}

	#endregion

	#region INFO
	/// <summary>
	/// Each click toggles the introduction panel, loading it if absent and destroying the loaded
	/// object otherwise.
	/// </summary>
	public void OnInfoClick()
	{
		if (!m_IntroductionLoader.haveObject)
			m_IntroductionLoader.LoadGameObject();
		else
			Destroy(m_IntroductionLoader.getprefabGameObject);
	}

	public void ShowShine1GLain(bool show)
	{
		// A repeated request changes nothing, except that a repeated "off" still hides the logo.
		if (m_Is1GLain == show)
		{
			if (!show)
				m_ShineLogo.SetActive(false);

			return;
		}


		m_Is1GLain = show;
		if (m_Is1GLain)
			StartCoroutine(Show1GLain());
		else
			m_ShineLogo.SetActive(false);
	}

	/// <summary>
	/// Waits one frame, then blinks the logo every 0.3 s until m_Is1GLain becomes false, and ends
	/// with the logo hidden.
	/// </summary>
	private IEnumerator Show1GLain()
	{
		yield return Yielders.EndOfFrame;
		while (m_Is1GLain)
		{
			m_ShineLogo.SetActive(!m_ShineLogo.activeSelf);
			yield return Yielders.GetWaitForSeconds(0.3f);
		}
		m_ShineLogo.SetActive(false);
	}
	#endregion

	/// <summary>
	/// Clears the hot keys so they no longer call into this destroyed panel.
	/// </summary>
	private void OnDestroy()
	{
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.Key1] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.Key2] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.Key3] = null;
	}
}
