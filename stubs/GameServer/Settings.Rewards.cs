// Settings of the server stand-in's reward part (settings.json): the accounts that have paid a deposit, the daily roulette's slots, the daily missions and the
// month's check-in rewards, the red envelopes' timer, the invite codes and the distributors, the activity rank list.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Settings
    {
        public List<string> Depositors = new List<string>();
        public List<RouletteSlot> Roulette = new List<RouletteSlot>();
        public List<MissionSetting> Missions = new List<MissionSetting>();
        public List<MonthReward> MonthRewards = new List<MonthReward>();
        public int MissionResets = 3;
        public long MissionResetCost = 1000;
        public RedEnvelopeSetting RedEnvelope = new RedEnvelopeSetting();
        public int InviteCodes = 3;
        public List<DistributorSetting> Distributors = new List<DistributorSetting>();
        public RankActivitySetting RankActivity;

        /// <summary>A slot of the wheel: its text (a string table id), the coins it pays and its effect level.</summary>
        public class RouletteSlot
        {
            public string Text;
            public long Gold;
            public int Level;
        }

        /// <summary>A daily mission: title and content are string table ids; Kind is what counts (SPIN, WIN, REDMONEY, ROULETTE).</summary>
        public class MissionSetting
        {
            public string Title;
            public string Content;
            public string Kind;
            public string GameType = "";
            public int Goal;
        }

        /// <summary>The reward of one check-in day: Amount of the item Item, or with no item ParValue coins.</summary>
        public class MonthReward
        {
            public string Item = "";
            public int Amount = 1;
            public int ParValue;
        }

        /// <summary>Every Every seconds (0: never) an envelope with Money split in Count shares, of the Types (RUSH, DRAW) in turn.</summary>
        public class RedEnvelopeSetting
        {
            public int Every;
            public List<string> Types = new List<string>();
            public long Money;
            public int Count;
            public int Seconds = 5;
        }

        /// <summary>A character that is a distributor of the given player type (under Upline, if any), with its level, codes and commissions.</summary>
        public class DistributorSetting
        {
            public string Character;
            public int Type;
            public string Upline;
            public int Level = 50;
            public int Codes;
            public int LevelUpComm;
            public int DesignatedComm;
        }

        /// <summary>A rank activity (ranked by wins), its name and its days from the server's start.</summary>
        public class RankActivitySetting
        {
            public string Name;
            public int Days;
        }
    }
}
