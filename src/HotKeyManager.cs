/*
 * Turns keyboard presses into window and gameplay actions through KeyUpdate, which reads Unity's
 * per-frame key-down state and so has to be called every frame. A series of static flags decides
 * whether each key may act. A key then goes to one of three places: the last object in
 * HotkeyObjList, through its Enter, arrow or paging interface; the last action in Escmanger, for
 * Escape; or the Action stored for it in MainHotKey or GameHotKey, which runs only if it is not
 * null. Other code fills the dictionaries and sets the flags, and ClearGameHotKey resets the game
 * bindings and the input flags. OnApplicationQuit cancels a quit and asks the player first;
 * confirming sets a private flag and quits again, and that second pass runs stage teardown and the
 * socket disconnect.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every member is static, so the bindings, flags and window lists are shared by the whole process.
/// </summary>
public static class HotKeyManager
{
	// 定義一個 Enum 來儲存快速鍵
	public enum HotKey
	{
		Ese,
		Enter,
		Tab,
		Space,
		KeyA,
		KeyB,
		KeyC,
		KeyD,
		KeyH,
		KeyI,
		KeyL,
		KeyM,
		KeyQ,
		KeyR,
		KeyS,
		Key1,
		Key2,
		Key3,
		Key4,
		Key5
	}

	// 目前在使用視窗的那一個可以取得 esc 順序高低
	public enum UseKey
	{
		none,
		 KeyA,
		 KeyC,
		 KeyH,
		 KeyI,
		 KeyB,
		KeyEsc
	}

	// 把快捷鍵放在 list 裡面並且判斷按下的順序來決定哪一個視窗是最上層，esc 要關排序高的視窗
	public static List<object> HotkeyObjList = new List<object>();

	// 主遊戲畫面的快捷鍵
	public static Dictionary<HotKey, System.Action> MainHotKey = new Dictionary<HotKey, System.Action>()
	{
		{ HotKey.Tab, null },
		{ HotKey.KeyC, null },
		{ HotKey.KeyL, null }
	};
	// 遊戲畫面的快捷鍵
	public static Dictionary<HotKey, System.Action> GameHotKey = new Dictionary<HotKey, System.Action>()
	{
		{ HotKey.Ese, null },
		{ HotKey.Enter,null },
		{ HotKey.Space, null },
		{ HotKey.KeyA, null },
		{ HotKey.KeyB, null },
		{ HotKey.KeyD, null },
		{ HotKey.KeyH, null },
		{ HotKey.KeyI, null },
		{ HotKey.KeyM, null },
		{ HotKey.KeyQ, null },
		{ HotKey.KeyR, null },
		{ HotKey.KeyS, null },
		{ HotKey.Key1, null },
		{ HotKey.Key2, null },
		{ HotKey.Key3, null },
		{ HotKey.Key4, null },
		{ HotKey.Key5, null },
	};

	// 是否訊息窗跳出
	public static bool MsgEsc = false;

	// 是否關閉右下角 esc
	public static bool CloseEscBtn = false;

	// 是否不能用快捷鍵之有文字框可以打字要為 True
	public static bool TextInput = false;

	// 有聊天室不能按下快捷鍵
	public static bool ChatInput = false;

	// 開啟系統 不能使用系統快捷鍵
	public static bool CloseSystemHotKey = false;

	// 是否關閉 Enter
	public static bool CloseEnter = false;

	// 是否關閉 左右箭頭
	public static bool CloseLRArrow = true;

	// 正在大獎中 關閉快捷鍵
	public static bool IsBigWin = false;

	// 在關閉快捷鍵
	public static bool CloseHotKey = false;

	// 儲存所有按下過的 esc 排序用
	public static List<System.Action> Escmanger = new List<System.Action>();

	// 目前按下的是哪一個 key
	public static UseKey NowUse = UseKey.none;

	// 是否要關閉視窗
	private static bool CanClosewindow = false;

	// 遊戲快捷鍵
	public static void GameHotKeyEvent(HotKey key)
	{
		// 大獎中不能使用快捷鍵
		if (IsBigWin)
			return;

			// The dictionary indexer throws KeyNotFoundException for a key missing from
			// GameHotKey, such as Tab, KeyC or KeyL, unless other code adds it. A null entry means
			// the key is unbound and is skipped.
			if (GameHotKey[key] != null)
				GameHotKey[key]();
	}

	// 主要遊戲快捷鍵
	public static void MainHotKeyEvent(HotKey key)
	{
		if (IsBigWin)
			return;
			// MainHotKey starts with only Tab, KeyC and KeyL, so any other key throws here unless
			// it has been added.
			if(MainHotKey[key] != null)
				MainHotKey[key]();
	}

	// 按下 esc 事件
	public static void EscEvent()
	{
		if (IsBigWin)
			return;

			// Only the newest entry runs, and nothing is removed here, so pressing Esc again calls
			// the same action until other code removes it. An empty list resets NowUse, which
			// reopens the letter-key gates.
			if (Escmanger.Count > 0)
				Escmanger[Escmanger.Count - 1]();
			else if (Escmanger.Count == 0)
				NowUse = UseKey.none;
	}

	// 確定關閉視窗
	private static void CloseWindowMessageBox_Yes(object obj)
	{
		// This is set before quitting again so that the next OnApplicationQuit pass takes the
		// teardown branch instead of showing the prompt a second time.
		CanClosewindow = true;

		Application.Quit();
	}

	// 關閉遊戲按下的程式
	private static void OnApplicationQuit()
	{
		// 按 X 的時候會跳出的訊息窗允許關閉視窗就不會再跳
		if (!CanClosewindow)
		{
			// 不關閉視窗
			Application.CancelQuit();

			// The cancelled quit shows a yes/no system box whose text is string-table entry 10010.
			// Yes leads to CloseWindowMessageBox_Yes.
			MessageBoxUI ui = UIManager.instance.GetUI<MessageBoxUI>(true);
			string @string = StringTable_AMFConfig.instance.GetString(10010);

			ui.ShowSystemWindow(@string, MessageBoxType.BOX_YES_NO, null, new MessageBoxUI.VoidDelegate(CloseWindowMessageBox_Yes), null, null, false, null, true, 7f, 548, true);
		}
		else
		{
			// 關閉視窗
			BasicStage nowStage = StageManager.instance.getNowStage();
			// There may be no current stage, and then its quit hook is skipped.
			if (nowStage != null)
				nowStage.onApplicationQuit();

			GameEventManger.eventTable.Clear();
			// The first argument is a caller label, built as "HotKeyManager:553".
			MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", "HotKeyManager", 553), ChangeStageParamater.Value.NONE);
			Debuger.Log("OnApplicationQuit --- SocketDisconnect_Form_EverySTAGE");
		}
	}

	// 按下任意鍵時的快捷鍵更新
	public static void KeyUpdate()
	{
		// anyKeyDown is true only in the frame a key goes down, so holding a key does not repeat
		// actions.
		if (!Input.anyKeyDown)
		{
			return;
		}
		// Loading and waiting screens, and CloseHotKey, swallow every key, Escape included.
		if (HotKeyManager.CloseHotKey || UIManager.instance.IsUIExistAndActive<LoadingUI>() || UIManager.instance.IsUIExistAndActive<WaitingUI>())
        {
			return;
        }
		if (Input.GetKeyDown(KeyCode.Escape) && !HotKeyManager.MsgEsc)
		{
			if (HotKeyManager.CloseSystemHotKey || HotKeyManager.CloseEscBtn)
			{
				return;
			}
			// On the main stage with lobby return enabled, one Esc press does both BackLastStep
			// and EscEvent.
			if (UIManager.instance.IsUIExistAndActive<MainStageUI>())
			{
				MainStageUI ui = UIManager.instance.GetUI<MainStageUI>(true);
				if (ui.LobbyReturnIsEnable)
				{
					ui.BackLastStep(null);
				}
			}
			HotKeyManager.EscEvent();
		}
		else if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
		{
			if (HotKeyManager.CloseEnter)
			{
				return;
			}
			// When any window is listed, Enter goes only to the top one. If that window does not
			// implement EnterInterface, nothing happens and the game Enter binding does not run.
			if (HotKeyManager.HotkeyObjList.Count != 0)
			{
				EnterInterface enterInterface = HotKeyManager.HotkeyObjList.Last<object>() as EnterInterface;
				if (enterInterface != null)
				{
					enterInterface.Enter();
				}
			}
			else
			{
				HotKeyManager.GameHotKeyEvent(HotKeyManager.HotKey.Enter);
			}
		}
		else if (Input.GetKeyDown(KeyCode.LeftArrow))
		{
			// CloseLRArrow starts true, so the arrows do nothing until other code clears it.
			if (HotKeyManager.CloseLRArrow)
			{
				return;
			}
			if (HotKeyManager.HotkeyObjList.Count == 0)
			{
				return;
			}
			RLBtnInterface rlbtnInterface = HotKeyManager.HotkeyObjList.Last<object>() as RLBtnInterface;
			if (rlbtnInterface != null)
			{
				rlbtnInterface.Left();
			}
		}
		else if (Input.GetKeyDown(KeyCode.RightArrow))
		{
			if (HotKeyManager.CloseLRArrow)
			{
				return;
			}
			if (HotKeyManager.HotkeyObjList.Count == 0)
			{
				return;
			}
			RLBtnInterface rlbtnInterface2 = HotKeyManager.HotkeyObjList.Last<object>() as RLBtnInterface;
			if (rlbtnInterface2 != null)
			{
				rlbtnInterface2.Right();
			}
		}
		// The Escape, Enter and arrow branches fall through to here. From this point, a text box
		// or an open message stops every remaining key.
		if (HotKeyManager.TextInput || HotKeyManager.MsgEsc)
		{
			return;
		}
		// Tab ignores ChatInput and Escmanger, so it works while chat is open or a window is
		// stacked.
		if (Input.GetKeyDown(KeyCode.Tab))
        {
			HotKeyManager.MainHotKeyEvent(HotKeyManager.HotKey.Tab);
        }

		if (HotKeyManager.ChatInput)
		{
			return;
		}
		// Each of these letters fires only when no Esc entry is pending or NowUse names that key.
		// For example, with one entry and NowUse set to KeyC, pressing C calls the C binding but
		// pressing A does nothing.
		if (Input.GetKeyDown(KeyCode.C) && (HotKeyManager.Escmanger.Count == 0 || HotKeyManager.NowUse == HotKeyManager.UseKey.KeyC))
        {
				if (HotKeyManager.CloseSystemHotKey)
				{
					return;
				}
				HotKeyManager.MainHotKeyEvent(HotKeyManager.HotKey.KeyC);
		}
		else if (Input.GetKeyDown(KeyCode.A) && (HotKeyManager.Escmanger.Count == 0 || HotKeyManager.NowUse == HotKeyManager.UseKey.KeyA))
		{
				HotKeyManager.GameHotKeyEvent(HotKeyManager.HotKey.KeyA);
		}
		else if (Input.GetKeyDown(KeyCode.H) && (HotKeyManager.Escmanger.Count == 0 || HotKeyManager.NowUse == HotKeyManager.UseKey.KeyH))
		{
				HotKeyManager.GameHotKeyEvent(HotKeyManager.HotKey.KeyH);
		}
		else if (Input.GetKeyDown(KeyCode.I) && (HotKeyManager.Escmanger.Count == 0 || HotKeyManager.NowUse == HotKeyManager.UseKey.KeyI))
		{
				HotKeyManager.GameHotKeyEvent(HotKeyManager.HotKey.KeyI);
		}
		else if (Input.GetKeyDown(KeyCode.B) && (HotKeyManager.Escmanger.Count == 0 || HotKeyManager.NowUse == HotKeyManager.UseKey.KeyB))
		{
				HotKeyManager.GameHotKeyEvent(HotKeyManager.HotKey.KeyB);
		}
        else if (Input.GetKeyDown(KeyCode.Home))
        {
            // The paging keys share this else-if chain with the letters, so pressing C and Home in
            // the same frame handles only C. They also ignore Escmanger.
            if (HotKeyManager.HotkeyObjList.Count == 0)
            {
                return;
            }
            pageUpDown pageUpDowninterface = HotKeyManager.HotkeyObjList.Last<object>() as pageUpDown;
            if (pageUpDowninterface != null)
            {
                pageUpDowninterface.PageHome();
            }
        }
        else if (Input.GetKeyDown(KeyCode.End))
        {
            if (HotKeyManager.HotkeyObjList.Count == 0)
            {
                return;
            }
            pageUpDown pageUpDowninterface = HotKeyManager.HotkeyObjList.Last<object>() as pageUpDown;
            if (pageUpDowninterface != null)
            {
                pageUpDowninterface.PageEnd();
            }
        }
        else if (Input.GetKeyDown(KeyCode.PageUp))
        {
            if (HotKeyManager.HotkeyObjList.Count == 0)
            {
                return;
            }
            pageUpDown pageUpDowninterface = HotKeyManager.HotkeyObjList.Last<object>() as pageUpDown;
            if (pageUpDowninterface != null)
            {
                pageUpDowninterface.PageUp();
            }
        }
        else if (Input.GetKeyDown(KeyCode.PageDown))
        {
            if (HotKeyManager.HotkeyObjList.Count == 0)
            {
                return;
            }
            pageUpDown pageUpDowninterface = HotKeyManager.HotkeyObjList.Last<object>() as pageUpDown;
            if (pageUpDowninterface != null)
            {
                pageUpDowninterface.PageDown();
            }
        }
        // The remaining keys need an empty Escmanger, so any stacked window disables them all.
        if (HotKeyManager.Escmanger.Count != 0)
		{
			return;
		}
		if (Input.GetKeyDown(KeyCode.L))
		{
			// L is also blocked while system hotkeys are closed, as C is above.
			if (HotKeyManager.CloseSystemHotKey)
			{
				return;
			}
			HotKeyManager.MainHotKeyEvent(HotKeyManager.HotKey.KeyL);
		}
		else if (Input.GetKeyDown(KeyCode.Space))
		{
			HotKeyManager.GameHotKeyEvent(HotKeyManager.HotKey.Space);
		}
		else if (Input.GetKeyDown(KeyCode.D))
		{
			HotKeyManager.GameHotKeyEvent(HotKeyManager.HotKey.KeyD);
		}
		else if (Input.GetKeyDown(KeyCode.M))
		{
			HotKeyManager.GameHotKeyEvent(HotKeyManager.HotKey.KeyM);
		}
		else if (Input.GetKeyDown(KeyCode.Q))
		{
			HotKeyManager.GameHotKeyEvent(HotKeyManager.HotKey.KeyQ);
		}
		else if (Input.GetKeyDown(KeyCode.R))
		{
			HotKeyManager.GameHotKeyEvent(HotKeyManager.HotKey.KeyR);
		}
		else if (Input.GetKeyDown(KeyCode.S))
		{
			HotKeyManager.GameHotKeyEvent(HotKeyManager.HotKey.KeyS);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.Keypad1))
		{
			// The top-row digit and the keypad digit map to the same binding, and the same holds
			// for 2 to 5 below.
			HotKeyManager.GameHotKeyEvent(HotKeyManager.HotKey.Key1);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKeyDown(KeyCode.Keypad2))
		{
			HotKeyManager.GameHotKeyEvent(HotKeyManager.HotKey.Key2);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha3) || Input.GetKeyDown(KeyCode.Keypad3))
		{
			HotKeyManager.GameHotKeyEvent(HotKeyManager.HotKey.Key3);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha4) || Input.GetKeyDown(KeyCode.Keypad4))
		{
			HotKeyManager.GameHotKeyEvent(HotKeyManager.HotKey.Key4);
		}
		else if (Input.GetKeyDown(KeyCode.Alpha5) || Input.GetKeyDown(KeyCode.Keypad5))
		{
			HotKeyManager.GameHotKeyEvent(HotKeyManager.HotKey.Key5);
		}
	}

	// 清除遊戲快捷鍵
	public static void ClearGameHotKey()
	{
		// Entries are set to null rather than removed, so the indexer lookups in GameHotKeyEvent
		// still find them. Ese in GameHotKey and every MainHotKey binding stay as they are.
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyA] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyB] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyD] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyH] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyI] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyM] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyQ] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyR] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyS] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.Key1] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.Key2] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.Key3] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.Key4] = null;
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.Key5] = null;

		// CloseHotKey, IsBigWin, CloseSystemHotKey, CloseEscBtn, CloseLRArrow, Escmanger and
		// HotkeyObjList are left unchanged.
		HotKeyManager.MsgEsc = false;
		HotKeyManager.TextInput = false;
		HotKeyManager.ChatInput = false;
		HotKeyManager.CloseEnter = false;
	}
}
