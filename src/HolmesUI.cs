/*
 * Registers itself as the main stage's game interface while shown. It unpacks the seat-verify
 * response into per-reel symbol stacks and hands them, with the raw symbols, to HolmesGameMain.
 * Bet-related members forward to gameMain.slotMenu.
 */
using System.Linq;
using UnityEngine;

public class HolmesUI : GameUI, MainStageUI.MainStageInterface, ItemCardInterface
{
	public HolmesGameMain gameMain;
	private ItemCardInterface m_ItemCardInterface;

	public HolmesUI() : base(Layer.Last) { }

	public void BackMainStage() {
        
    }

	public override bool HandleEvent(GameEventArgs evt) {
        return true;
	}

	public bool isPlaying() {
		return gameMain.isPlaying;
	}

    public void LastPage() {
        
	}

	public override void showUI(params object[] args) {
		MainStageUI.GameInterface = this;
		m_ItemCardInterface = this;

		// args[0] must be the seat-verify response, or the cast throws.
		var response = (SHOLMESDoSeatVerifyResponse) args[0];
		gameMain = UIGameObject.GetComponent<HolmesGameMain>();

        base.showUI();

		// Maps the flat symbol list onto six groups of six consecutive entries, so the response
		// may hold at most 36 symbols.
		var order = new[] { 0, 0, 0, 0, 0, 0,
			1, 1, 1, 1, 1, 1,
			2, 2, 2, 2, 2, 2,
			3, 3, 3, 3, 3, 3,
			4, 4, 4, 4, 4, 4,
			5, 5, 5, 5, 5, 5 };

        // Each group becomes a Stack, so Pop returns the group's last entry first. Example: flat
        // indexes 6 to 11 form group 1, and index 11 pops first.
        var symbolResult = response.getSymbol()
			.Select((x, i) => new { Index = i, Value = x })
			.GroupBy(x => order[x.Index])
			.Select(x => new System.Collections.Generic.Stack<int>(x.Select(v => v.Value).ToArray()))
			.ToArray();

        ItemBoxController.Instance.SetNowBuffType(response.getUseItemId());

        gameMain.SetSeatData(User.instance.seatData.CurrentSeatData.getMachineid(), response.getUnfull(),symbolResult,response.getSymbol());

        UIManager.instance.SetWaitingUIshow(false);
	}

	public override void hideUI() {
		// Clearing the registration stops the main stage from calling into this UI after it hides.
		MainStageUI.GameInterface = null;
		base.hideUI();
	}

	public int m_betCount {
		get { return gameMain.slotMenu.SlotBet.oneBetMoney; }
	}

	public GameObject BetText {
		get { return gameMain.slotMenu.getBetMoneyText.gameObject; }
	}

	public void Item_BetMaxClick(int cardBetMax) {
		gameMain.slotMenu.Card_BetMax(cardBetMax);
	}

	public void resetTempBetCount() {
		gameMain.slotMenu.resetTempBetCount();
	}
}
