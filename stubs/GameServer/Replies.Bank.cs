// The server stand-in's replies for the bank (BankUI) and the bank password (CreateBankPasswordUI,
// ChangeBankPasswordUI, ForgetPasswordUI): bank balance, deposit and withdrawal with the bank password, the bankbook,
// the rebates (commission, invite reward, daily monthly and weekly card pay) and their claims, and setting,
// changing and resetting the password (the SMS code of the reset is the settings' SmsCode).
using System;
using System.Collections.Generic;
using SangoGame;

namespace GameServer
{
    public static partial class Replies
    {
        static void RegisterBank()
        {
            On(MessageTypeID.C_BANK_INFO_REQUEST, (s, o) => new SBankPageResponse { errorCode = OK, bankGold = s.Player.BankGold.ToString() });
            On(MessageTypeID.C_BANK_DEPOSIT_REQUEST, (s, o) => BankMove(s, (BankRequest)o, true));
            On(MessageTypeID.C_BANK_GET_CASH_REQUEST, (s, o) => BankMove(s, (BankRequest)o, false));
            On(MessageTypeID.C_BANK_GET_BANKBOOK_DETAILS_REQUEST, (s, o) =>
            {
                CBankBookDetailsRequest r = (CBankBookDetailsRequest)o;
                return new SBankBookDetailsResponse { errorCode = OK, hasDetailLeft = false,
                    bankBookDetails = s.Player.BankLog.FindAll(l => l.eventDate > r.getEndTime() && l.eventDate <= r.getStartTime()) };
            });
            On(MessageTypeID.C_CHECK_HAS_REBATE_REQUEST, (s, o) => new SRebateCoinDataMessage { errorCode = OK, nextCheckTime = 0,
                commisonRebates = s.Player.Rebates.FindAll(x => x.type == (int)RebateType.COMMISSION),
                uplineInviteRewardRebate = s.Player.Rebates.FindAll(x => x.type == (int)RebateType.UPLINE_INVITE_AWARD),
                monthlyFeeDailyAwardRebate = CardRebate(s, true), weeklyFeeDailyAwardRebate = CardRebate(s, false) });
            On(MessageTypeID.C_AWARD_LOTTERY_BOX, (s, o) => Make<SLotteryBoxDataResponse>("errorCode", OK, "lotteryLuckyBoxContentList", new List<LotteryLuckyBoxContent>()));
            On(MessageTypeID.C_GET_MONTHLY_DAILY_AWARD_REBATE_REQUEST, (s, o) => RebateReply(s, ClaimCardRebate(s, true)));
            On(MessageTypeID.C_GET_WEEKLY_DAILY_AWARD_REBATE_REQUEST, (s, o) => RebateReply(s, ClaimCardRebate(s, false)));
            On(MessageTypeID.C_GET_COMMISON_REBATE_REQUEST, (s, o) => RebateReply(s, ClaimRebates(s, x => x.type == (int)RebateType.COMMISSION && x.belongsDate == (long)o)));
            On(MessageTypeID.C_GET_UPLINE_INVITE_REWARD_REQUEST, (s, o) => RebateReply(s, ClaimRebates(s, x => x.type == (int)RebateType.UPLINE_INVITE_AWARD && x.downloadId == (string)o)));
            OnConfirmed(MessageTypeID.C_GET_ALL_REBATE_REQUEST, (s, o) =>
            {
                bool month = ClaimCardRebate(s, true), week = ClaimCardRebate(s, false), rest = ClaimRebates(s, x => true);
                return RebateReply(s, month || week || rest);
            });

            On(MessageTypeID.C_BANK_CREATE_PASSWORD_INLOBBY_REQUEST, (s, o) =>
            {
                BankRequest r = (BankRequest)o;
                int error = s.Account.BankPassword != null ? (int)MessageErrorCode.PASSWORD_CREATE_ALREADY : BankPasswordRule(r.password, r.rePassword);
                if (error == OK)
                {
                    s.Account.BankPassword = r.password;
                }
                return BankReply(s, error);
            });
            On(MessageTypeID.C_BANK_CHANGE_PASSWORD_INLOBBY_REQUEST, (s, o) =>
            {
                BankRequest r = (BankRequest)o;
                int error = BankPasswordCheck(s, r.prePassword);
                if (error == OK)
                {
                    error = BankPasswordRule(r.password, r.rePassword);
                }
                if (error == OK)
                {
                    s.Account.BankPassword = r.password;
                }
                return BankReply(s, error);
            });
            On(MessageTypeID.C_SEND_FORGOTTEN_PASSWORD_NEWSLETTER_REQUEST, (s, o) =>
            {
                BankRequest r = (BankRequest)o;
                int error = BankPasswordRule(r.password, r.rePassword);
                s.Account.ForgottenBankPassword = error == OK ? r.password : null;
                return Make<SForgottenPasswordNetsletterResponse>("result", error == OK ? "success" : "", "errCode", error, "httpErrCode", 200, "errMsg", "");
            });
            On(MessageTypeID.C_BANK_CHANGE_FORGOTTEN_PASSWORD_REQUEST, (s, o) =>
            {
                string sms = ((CChangeForgottenPasswordRequest)o).getSms();
                int error = s.Account.ForgottenBankPassword == null ? (int)MessageErrorCode.WEB_FORGOTTEN_PASSWORD_VERIFYCODE_EXPIRE_OR_NONEXISTENCE
                    : sms != s.Server.Settings.SmsCode ? (int)MessageErrorCode.WEB_FORGOTTEN_PASSWORD_VERIFYCODE_MATCH_FAILED : OK;
                if (error == OK)
                {
                    s.Account.BankPassword = s.Account.ForgottenBankPassword;
                    s.Account.ForgottenBankPassword = null;
                }
                return BankReply(s, error);
            });
        }

        public static BankResponse BankReply(Session s, int error)
        {
            // Before a character enters the lobby (SelectPlayerUI's password box) only the account is known.
            Character c = s.Player ?? new Character();
            return new BankResponse { errorCode = error, goldCoin = c.Gold.ToString(), bankGold = c.BankGold.ToString(),
                accountCashPoint = s.Account.CashPoint, monthlyFeeEndTime = c.MonthlyFeeEnd };
        }

        /// <summary>Tells the client its coins in hand (S_ZONE_UPDATE_PLAYER_ATTRIBUTE), after they changed.</summary>
        public static void PushGold(Session s)
        {
            s.Send(MessageTypeID.S_ZONE_UPDATE_PLAYER_ATTRIBUTE, Make<SUpdatePlayerAttribute>("updatedAttrList",
                new List<UpdateAttribute> { Make<UpdateAttribute>("id", PlayerAttributeType.GOLD_COIN, "value", s.Player.Gold.ToString()) }));
        }

        private static int BankPasswordCheck(Session s, string password)
        {
            if (s.Account.BankPassword == null)
            {
                return (int)MessageErrorCode.PASSWORD_CREATE_NOT_YET;
            }
            return password == s.Account.BankPassword ? OK : (int)MessageErrorCode.CHANGE_PASSWORD_ERROR;
        }

        // The rules the error codes tell of: both entries the same, at least 8 characters, letters and digits only.
        private static int BankPasswordRule(string password, string rePassword)
        {
            if (password != rePassword)
            {
                return (int)MessageErrorCode.REPASSWORD_NOT_SAME;
            }
            if (password == null || password.Length < 8)
            {
                return (int)MessageErrorCode.PASSWORD_NUM_NOT_ENOUGH;
            }
            foreach (char ch in password)
            {
                if (!(ch >= 'A' && ch <= 'Z' || ch >= 'a' && ch <= 'z' || ch >= '0' && ch <= '9'))
                {
                    return (int)MessageErrorCode.PASSWORD_NEED_EN_AND_NUMBER;
                }
            }
            return OK;
        }

        private static object BankMove(Session s, BankRequest r, bool deposit)
        {
            int error = BankPasswordCheck(s, r.password);
            if (error == OK && (r.goldCoin <= 0 || r.goldCoin > (deposit ? s.Player.Gold : s.Player.BankGold)))
            {
                error = (int)MessageErrorCode.MONEY_NOT_ENOUGH;
            }
            if (error != OK)
            {
                return BankReply(s, error);
            }
            s.Player.Gold += deposit ? -r.goldCoin : r.goldCoin;
            s.Player.BankChange(s.Server.State, deposit ? BankMoneyChangeWayType.ADD_BANK_DEPOSIT : BankMoneyChangeWayType.SUB_BANK_GET_CASH, r.goldCoin);
            PushGold(s);
            return BankReply(s, OK);
        }

        // The day's pay of a card still running and not yet claimed today.
        private static SRebateData CardRebate(Session s, bool month)
        {
            Character c = s.Player;
            State state = s.Server.State;
            Settings.ProductSetting card = s.Server.Settings.Products.Find(p => p.Type == (int)(month ? PurchaseType.MONTH : PurchaseType.WEEK));
            long end = month ? c.MonthlyFeeEnd : c.WeeklyFeeEnd;
            if (card == null || end <= state.Now() || (month ? c.MonthlyFeeClaimed : c.WeeklyFeeClaimed) == state.DayNumber())
            {
                return null;
            }
            return new SRebateData { rebateCoins = card.DailyPay.ToString(), downloadId = "", belongsDate = end,
                type = (int)(month ? RebateType.MONTHLY_FEE_DAILY_PAY : RebateType.WEEKLY_FEE_DAILY_PAY) };
        }

        private static bool ClaimCardRebate(Session s, bool month)
        {
            SRebateData rebate = CardRebate(s, month);
            if (rebate == null)
            {
                return false;
            }
            if (month)
            {
                s.Player.MonthlyFeeClaimed = s.Server.State.DayNumber();
            }
            else
            {
                s.Player.WeeklyFeeClaimed = s.Server.State.DayNumber();
            }
            s.Player.BankChange(s.Server.State, month ? BankMoneyChangeWayType.ADD_MONTHLY_FEE_DAILY_PAY : BankMoneyChangeWayType.ADD_WEEKLY_FEE_DAILY_PAY,
                long.Parse(rebate.rebateCoins), "", rebate.belongsDate);
            return true;
        }

        private static bool ClaimRebates(Session s, Predicate<SRebateData> match)
        {
            List<SRebateData> claimed = s.Player.Rebates.FindAll(match);
            foreach (SRebateData rebate in claimed)
            {
                s.Player.Rebates.Remove(rebate);
                bool commission = rebate.type == (int)RebateType.COMMISSION;
                s.Player.BankChange(s.Server.State, commission ? BankMoneyChangeWayType.ADD_INVITE_FRIEND_COMMISSION : BankMoneyChangeWayType.ADD_UPLINE_INVITE_REWARD,
                    long.Parse(rebate.rebateCoins), commission ? "" : rebate.downloadId, rebate.belongsDate);
            }
            return claimed.Count > 0;
        }

        private static object RebateReply(Session s, bool claimed)
        {
            return new SGetRebateCoinResponse { errorCode = claimed ? OK : (int)MessageErrorCode.REBATE_COIN_DATA_ERROR, bankGold = s.Player.BankGold.ToString() };
        }
    }
}
