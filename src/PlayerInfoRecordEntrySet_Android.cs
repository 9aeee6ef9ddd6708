/*
 * Row view for a game record with two overloads: one for money logs and one for item logs. The
 * money overload shows Gain and hides Gain_1, formatting bet, score and last money through
 * CoinConversion. The item overload does the opposite, naming the bet item and listing the won
 * item with its count. ClearContent blanks every text but leaves Gain and Gain_1 visible or hidden
 * as last set.
 */
using UnityEngine;
using UnityEngine.UI;

[SerializeField]
public class PlayerInfoRecordEntrySet_Android : MonoBehaviour
{
	public Text Time;
	public Text Game;
	public Text RoundNum;
	public Text Bet;
	public Text Score;
	public Text Gain;
	public Text Gain_1;

	public void SetContent(string game, GameLogInfo info)
	{
		Gain.gameObject.SetActive(true);
		Gain_1.gameObject.SetActive(false);

		Game.text = game;
		// Each "-" in the formatted time becomes a line break, so the time spans several lines in
		// the cell.
		Time.text = TimerManager.instance.TransStringTimeTotal(info.time, 10000).Replace("-", "\n");
		RoundNum.text = info.roundNumber;
		Bet.text = CoinConversion.NumbToStr(CoinConversion.Parse(info.bet));
		Score.text = CoinConversion.NumbToStr(CoinConversion.Parse(info.score));
		Gain.text = CoinConversion.NumbToStr(CoinConversion.Parse(info.lastplayerMoney));
	}

	public void SetContent(string game, ItemTypeGameLogInfo info)
	{
		SSimpleItem item = info.getItem();
		ItemData betItem = ItemBoxController.Instance.GetItem(info.getBetItemId());
		Gain.gameObject.SetActive(false);
		Gain_1.gameObject.SetActive(true);

		int count = 0;
		string itemName = string.Empty;
		// When the log has no item, a fixed table string is shown instead of a name and count.
		if (item == null)
		{
			count = 1;
			itemName = StringTable_AMFConfig.instance.GetString(6010017);
			Gain_1.text = itemName;
		}
		else
		{
			count = item.getCount();
			itemName = ItemBoxController.Instance.getItemName(item);
			// The "N0" format adds group separators, so a count of 1200 shows as "1,200" under a
			// culture that uses commas.
			Gain_1.text = string.Format("{0} X {1}", itemName, count.ToString("N0"));
		}

		Game.text = game;
		Time.text = TimerManager.instance.TransStringTimeTotal(info.time, 10000).Replace("-", "\n");
		RoundNum.text = info.roundNumber;
		Bet.text = betItem.getItemName();
		// The change value is shown as a plain grouped number, without CoinConversion.
		Score.text = info.getBetItemChangeValue().ToString("N0");
	}

	public void ClearContent()
	{
		Game.text = string.Empty;
		Time.text = string.Empty;
		RoundNum.text = string.Empty;
		Bet.text = string.Empty;
		Score.text = string.Empty;
		Gain.text = string.Empty;
		Gain_1.text = string.Empty;
	}
}
