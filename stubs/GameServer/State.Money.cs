// State of the money part (bank, bank password, points and purchases): an account's bank password, its points (cash)
// and its store orders; a character's bank balance with its bankbook, its points-and-coins log, its rebates and its
// monthly and weekly cards. The coins in hand are Character.Gold, which other parts change too.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Account
    {
        public string BankPassword;
        public string ForgottenBankPassword;
        public long CashPoint;
        public Dictionary<string, string> IapOrders = new Dictionary<string, string>();
    }

    public partial class Character
    {
        public long BankGold;
        public List<SSimpleCashLog> CashLog = new List<SSimpleCashLog>();
        public List<SSimpleBankLog> BankLog = new List<SSimpleBankLog>();
        // Commission and invite rebates waiting to be claimed (RebateType COMMISSION, UPLINE_INVITE_AWARD).
        public List<SRebateData> Rebates = new List<SRebateData>();
        public long MonthlyFeeEnd;
        public long WeeklyFeeEnd;
        // The day (days since 1970) of the last daily card rebate claimed.
        public long MonthlyFeeClaimed = -1;
        public long WeeklyFeeClaimed = -1;

        public void BankChange(State state, BankMoneyChangeWayType way, long value, string downlineName = "", long belongsDate = 0)
        {
            BankGold += way > 0 ? value : -value;
            BankLog.Add(new SSimpleBankLog { eventDate = state.Now(), changeWay = (int)way, belongsDate = belongsDate, downlineName = downlineName,
                bankGoldAfterChange = BankGold.ToString(), bankGoldChangeValue = value.ToString() });
        }
    }

    public partial class State
    {
        public void CashChange(Character c, CashChangeWayType way, long cash, long gold, string remark = "")
        {
            c.Account.CashPoint += cash;
            c.Gold += gold;
            c.CashLog.Add(new SSimpleCashLog { eventDate = Now(), cashAfterChange = c.Account.CashPoint, cashChangeValue = cash,
                goldAfterChange = c.Gold.ToString(), goldChangeValue = gold.ToString(), changeWay = (int)way, remark = remark });
        }

        public long DayNumber()
        {
            return Now() / 86400000L;
        }
    }
}
