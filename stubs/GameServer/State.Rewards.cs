// State of the server stand-in's reward part: what each character has claimed (daily login reward, daily roulette,
// daily missions and month check-ins, red envelopes), its wins for the rank lists, its invite codes and downline.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public partial class Account
    {
        /// <summary>Whether the account has paid a deposit (a purchase member): only such a player claims the daily login reward.</summary>
        public bool Deposited;
    }

    public partial class Character
    {
        /// <summary>Coins won in games (the rank lists' wins); a game's round adds to it through Rewards.Pay.</summary>
        public long Wins;

        // Daily login reward: days reached and claimed in the five-day run, the last day counted and the last claim.
        public int LoginDays;
        public int LoginClaimed;
        public DateTime LoginDay;
        public DateTime LoginClaimDay;

        // Daily roulette: the day of the offer, its order, the slot the server picked and how far it went.
        public DateTime RouletteDay;
        public string RouletteOrder;
        public int RouletteSlot;
        public RouletteStep RouletteStep;

        // Daily missions of the day, the month's check-ins and the day's claims and resets.
        public DateTime MissionDay;
        public List<Mission> Missions = new List<Mission>();
        public int MonthChecks;
        public int CheckMonth;
        public int RewardTimes;
        public int ResetsLeft;

        // Invite codes: the character's own, the distributor's codes for sub-distributors, its upline and settings.
        public List<InviteCode> InviteCodes = new List<InviteCode>();
        public List<InviteCode> DistributorCodes = new List<InviteCode>();
        public int PlayerType;
        public Settings.DistributorSetting Distributor;
        public Character Upline;
        public int CodeQuota;
        public int LevelUpComm;
        public int DesignatedComm;
        public long Commission;
    }

    public enum RouletteStep
    {
        Offered,
        Spun,
        Claimed,
    }

    public class Mission
    {
        public Settings.MissionSetting Setting;
        public int Progress;
    }

    public class InviteCode
    {
        public string Code;
        public Character Owner;
        public bool Distributor;
        public Character UsedBy;
    }

    /// <summary>A red envelope the server sent: its money and shares left and who grabbed it.</summary>
    public class RedEnvelope
    {
        public string Id;
        public string Type;
        public long Money;
        public int Shares;
        public readonly List<Character> Grabbed = new List<Character>();
    }

    public partial class State
    {
        public readonly Dictionary<string, RedEnvelope> RedEnvelopes = new Dictionary<string, RedEnvelope>();
        public readonly DateTime Started = DateTime.Now;

        public DateTime Today
        {
            get { return DateTime.Now.Date; }
        }

        public IEnumerable<Character> Characters()
        {
            foreach (Account a in Accounts)
            {
                foreach (Character c in a.Characters)
                {
                    yield return c;
                }
            }
        }

        /// <summary>A new code of eight capitals and digits from the seeded random source.</summary>
        public string NewInviteCode()
        {
            const string letters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
            char[] code = new char[8];
            for (int i = 0; i < code.Length; i++)
            {
                code[i] = letters[Random.Next(letters.Length)];
            }
            return new string(code);
        }

        public InviteCode FindInviteCode(string code)
        {
            foreach (Character c in Characters())
            {
                InviteCode found = c.InviteCodes.Find(x => x.Code == code) ?? c.DistributorCodes.Find(x => x.Code == code);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
