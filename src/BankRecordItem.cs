/// <summary>
/// A recycled row in a scrolling list that displays one bank log entry: its date, a description,
/// the signed amount and the balance after the change. ScrollCellIndex drives each row. It fetches
/// BankUI, asks it to load more records once the row reaches the end of the list handed in through
/// InputData, sets the striped background via CreateData, then fills the texts via UpdateData.
/// UpdateData reads the entry from BankUI by index, so m_BankUI must be set by ScrollCellIndex
/// beforehand. Awake must run first to resolve the child texts.
/// </summary>
public class BankRecordItem : UnityEngine.MonoBehaviour, LoopScrollRectItem
{
	private BankUI m_BankUI;
	private UnityEngine.GameObject m_OddBG;
	private UnityEngine.UI.Text m_RecordTime;
	private UnityEngine.UI.Text m_RecordName;
	private UnityEngine.UI.Text m_RecordValue;
	private UnityEngine.UI.Text m_RecordBalance;
	private SSimpleBankLog m_BankLog;
	private System.Collections.Generic.List<SSimpleBankLog> m_BankLogS;
	public int itemIndex {get; set;}
	public void Awake()
	{
		m_OddBG = transform.Find("OddBG").gameObject;
		m_RecordTime = transform.Find("RecordTime").GetComponent<UnityEngine.UI.Text>();
		m_RecordName = transform.Find("RecordName").GetComponent<UnityEngine.UI.Text>();
		m_RecordValue = transform.Find("RecordValue").GetComponent<UnityEngine.UI.Text>();
		m_RecordBalance = transform.Find("RecordBalance").GetComponent<UnityEngine.UI.Text>();
	}
	public void Init()
	{
		m_RecordTime.text = string.Empty;
		m_RecordName.text = string.Empty;
		m_RecordValue.text = string.Empty;
		m_RecordBalance.text = string.Empty;
	}
	public void CreateData(int index)
	{
		itemIndex = index;
		// Indices 0, 2, 4 and so on give an odd (index + 1), so those rows show OddBG and the rows
		// between hide it.
		if ((index + 1) % 2 != 0)
			m_OddBG.SetActive(true);
		else
			m_OddBG.SetActive(false);
	}
	public void UpdateData(int pageIndex)
	{
		itemIndex = pageIndex;
		// When BankUI has no entry for this index, every text is blanked, so a reused row shows
		// none of its previous record.
		if(!m_BankUI.GetBankLogData(itemIndex, out m_BankLog))	
		{
			m_RecordTime.text = string.Empty;
			m_RecordName.text = string.Empty;
			m_RecordValue.text = string.Empty;
			m_RecordBalance.text = string.Empty;	
			return;
		}
		
		m_RecordTime.text = TimerManager.instance.transDateTime(m_BankLog.eventDate, LoginConfig.localTimeZone, 10000).ToString("yyyy/MM/dd");
		
		BankMoneyChangeWayType moneyType = (BankMoneyChangeWayType)m_BankLog.changeWay;
		int _index = 0;
		// The enum's string value is either a numeric string-table key, which is looked up, or
		// text used as it stands.
		string _type = int.TryParse(CommonFunc.GetStringValue(moneyType), out _index) ? StringTable_AMFConfig.instance.GetString(_index) : CommonFunc.GetStringValue(moneyType);
		switch(moneyType)
		{
			case BankMoneyChangeWayType.ADD_INVITE_FRIEND_COMMISSION:
				string _dateItem = TimerManager.instance.transDateTime(m_BankLog.belongsDate, LoginConfig.localTimeZone, 10000).ToString("MM/dd");
				m_RecordName.text = string.Format(_type, _dateItem);
				break;

			case BankMoneyChangeWayType.ADD_UPLINE_INVITE_REWARD:
				// Only the part of the name before its first '#' is shown.
				string _playerName = string.IsNullOrEmpty(m_BankLog.downlineName) ? string.Empty : m_BankLog.downlineName.Substring(0, m_BankLog.downlineName.IndexOf("#"));
				m_RecordName.text = string.Format(_type, _playerName);
				break;

			case BankMoneyChangeWayType.ADD_BACARRAT_SCORE:
				m_RecordName.text = StringTable_AMFConfig.instance.GetString(1308017);
				break;
			default: m_RecordName.text = _type;
				break;
		}

		string _value; string _valueColor;
		// The sign and colour follow changeWay being positive, not the amount itself.
		if (m_BankLog.changeWay > 0)
		{
			_value = m_BankLog.bankGoldChangeValue;
			_valueColor = "00DEFF";
		}
		else
		{
			_value = "-" + m_BankLog.bankGoldChangeValue;
			_valueColor = "FF2C2C";
		}
		
		m_RecordValue.text = setValueText(_value, _valueColor);
		
		string _bankBalance = m_BankLog.bankGoldAfterChange;
		string _bankBalanceColor = "000000";
		m_RecordBalance.text = setValueText(_bankBalance, _bankBalanceColor);
	}
	/// <summary>
	/// For example, "1234.50" becomes "1234" in the given colour, followed by ".50" in color2 at
	/// size 24.
	/// </summary>
	string setValueText(string value, string color, string color2 = "FFFFFF")
	{
		string[] _value = value.Split('.');
		string _result = string.Format(
            "<color=#{2}>{0}</color><color=#{3}><size={4}>.{1}</size></color>",
            _value[0],
            _value.Length > 1? _value[1]:string.Empty,
            color,
            color2,
            24);

		return _result;
	}

	/// <summary>
	/// args[0] is cast with as, so a value of another type leaves the list null.
	/// </summary>
	public void InputData(params object[] args)
	{
		m_BankLogS = args[0] as System.Collections.Generic.List<SSimpleBankLog>;
	}

	private void ScrollCellIndex(int index)
	{
		m_BankUI = UIManager.instance.GetUI<BankUI>(true);
		itemIndex = index;
		// Reaching the last loaded entry asks BankUI to load further records before this row is
		// drawn.
		if (index >= m_BankLogS.Count - 1)
			m_BankUI.BankRecordListDataUpdate();
		CreateData(index);
		UpdateData(index);
	}
}
