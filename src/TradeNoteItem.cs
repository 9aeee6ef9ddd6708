/// <summary>
/// One row of RradeNotePage's transaction list (its LoopVerticalScrollRect cell): date, kind and the cash and gold
/// changes of a SSimpleCashLog; the row's button opens the page's detail window.
/// </summary>
public class TradeNoteItem : UnityEngine.MonoBehaviour, LoopScrollRectItem
{
	private RradeNotePage m_TradeNotePage;
	private UnityEngine.UI.Text m_RecordTime;
	private UnityEngine.UI.Text m_RecordName;
	private UnityEngine.UI.Text m_CashChange;
	private UnityEngine.UI.Text m_GoldChange;
	private System.Collections.Generic.List<SSimpleCashLog> m_CashLogs;
	public int itemIndex {get; set;}

	public void Awake()
	{
		m_RecordTime = transform.Find("RecordTime").GetComponent<UnityEngine.UI.Text>();
		m_RecordName = transform.Find("RecordName").GetComponent<UnityEngine.UI.Text>();
		m_CashChange = transform.Find("CashChange").GetComponent<UnityEngine.UI.Text>();
		m_GoldChange = transform.Find("GoldChange").GetComponent<UnityEngine.UI.Text>();
		EventTriggerListener.Get(transform.Find("DetailBtn").gameObject).onClick += ClickDetailBtn;
	}

	public void InputData(params object[] args)
	{
		m_CashLogs = args[0] as System.Collections.Generic.List<SSimpleCashLog>;
		m_TradeNotePage = args[1] as RradeNotePage;
	}

	private void ScrollCellIndex(int index)
	{
		itemIndex = index;
		// The last loaded row asks the page for the rest of the 30 days, as BankRecordItem does.
		if (index >= m_CashLogs.Count - 1)
			m_TradeNotePage.TradeNoteListDataUpdate();

		SSimpleCashLog cashLog;
		if (!m_TradeNotePage.GetCashLogData(itemIndex, out cashLog))
		{
			m_RecordTime.text = string.Empty;
			m_RecordName.text = string.Empty;
			m_CashChange.text = string.Empty;
			m_GoldChange.text = string.Empty;
			return;
		}

		m_RecordTime.text = TimerManager.instance.transDateTime(cashLog.eventDate, LoginConfig.localTimeZone, 10000).ToString("yyyy/MM/dd");
		int key;
		string way = CommonFunc.GetStringValue((CashChangeWayType)cashLog.changeWay);
		m_RecordName.text = int.TryParse(way, out key) ? StringTable_AMFConfig.instance.GetString(key) : way;
		m_CashChange.text = CoinConversion.NumbToNoPointStr(cashLog.cashChangeValue);
		m_GoldChange.text = CoinConversion.NumbToNoPointStr(CoinConversion.Parse(cashLog.goldChangeValue));
	}

	private void ClickDetailBtn(UnityEngine.GameObject go)
	{
		m_TradeNotePage.TradeNoteDetailBtn(itemIndex);
	}
}
