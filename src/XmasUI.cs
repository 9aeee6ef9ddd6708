/*
 * Game screen for the slot machine: showUI registers itself with MainStageUI, hands the seat
 * verification response to XmasGameMain, applies the item buff from it and opens the game info
 * button; hideUI clears the registration, closes the button and resets the symbol layers. The Item
 * members forward bet queries and actions to the game's slot menu.
 */
using UnityEngine;
using Data;
using BestHTTP.WebSocket;
using UnityEngine.UI;
using System.Linq;
using DataProtocol;
using ClientCommon;
using ClientServices;
using AllServices;
using P31RestKit;
using P31RestKit.LitJson;
using DG.Tweening;
public class XmasUI : GameUI,MainStageUI.MainStageInterface,ItemCardInterface{

	private XmasGameMain gameMain;
	
	private ItemCardInterface m_ItemCardInterface;
	
	public XmasUI():base(global::Layer.Last)
	{

	}
	
	public override bool HandleEvent (GameEventArgs evt)
	{
		// Every event is reported as handled.
		return true;
	}
	
	public override void showUI (params object[] args)
	{
		MainStageUI.GameInterface = this;
		m_ItemCardInterface = this;
		gameMain = UIGameObject.GetComponent<XmasGameMain>();
		gameMain.SetSeatData(User.instance.seatData.CurrentSeatData.getMachineid(),args[0]);
		// args[0] must be an SXMASDoSeatVerifyResponse; otherwise the as cast yields null and the
		// next line throws.
		SXMASDoSeatVerifyResponse seatCheck_Response = args[0] as SXMASDoSeatVerifyResponse;
		ItemBoxController.Instance.SetNowBuffType (seatCheck_Response.getUseItemId ());
		UIManager.instance.GetUI<MainStageUI>(true).isGameInfoUIBtnOpen(true, true);
		base.showUI();
	}
	
	public override void hideUI ()
	{
		MainStageUI.GameInterface = null;
		UIManager.instance.GetUI<MainStageUI>(true).isGameInfoUIBtnOpen(false, true);
		gameMain.xmasSlotMachine.OnStartResetSymbolLayer();
		base.hideUI();
	}

	public void BackMainStage()
	{
		hideUI();
	}
	
	public bool isPlaying()
	{
		return gameMain.isPlaying;
	}
	
	public void LastPage()
	{
		
	}
	
	#region Item
	public int m_betCount
	{
		get{
			return gameMain.slotMenu.SlotBet.oneBetMoney;
		}
	}
	
	public GameObject BetText
	{
		get{
			return gameMain.slotMenu.getBetMoneyText.gameObject;
		}
	}
	
	public void Item_BetMaxClick(int cardBetMax)
	{
		gameMain.slotMenu.Card_BetMax(cardBetMax);
	}
	public void resetTempBetCount()
	{
		gameMain.slotMenu.resetTempBetCount();
	}
	#endregion
}
