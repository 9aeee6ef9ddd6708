// State of the player's own view: the private-chat push switch, the game and item records and the coin changes
// (bankbook-style) of each character, and the bulletin board of the settings with its titles and texts.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public partial class Character
    {
        public bool PushNotify = true;
        public List<GameLogInfo> GameLogs = new List<GameLogInfo>();
        public List<ItemTypeGameLogInfo> ItemGameLogs = new List<ItemTypeGameLogInfo>();
        public List<DailyExchange> CoinLog = new List<DailyExchange>();

        /// <summary>Changes the coins and keeps the change in the coin log with the way it came (DailyRevExpChangeWayType).</summary>
        public void ChangeGold(long delta, int changeWay, long now)
        {
            Gold += delta;
            CoinLog.Add(new DailyExchange { changeWay = changeWay, goldChangeValue = Math.Abs(delta).ToString(), goldAfterChange = Gold.ToString(), time = now });
        }

        /// <summary>Keeps one round of a game for the player's records (for the games' parts to call).</summary>
        public void LogGame(string gameType, int machineId, long bet, long score, long now)
        {
            GameLogs.Add(new GameLogInfo
            {
                machineId = machineId, playerGUID = Guid.ToString(), playerName = Name, gameName = gameType, roundNumber = (GameLogs.Count + 1).ToString(),
                time = now, bet = bet.ToString(), score = score.ToString(), gain = (score - bet).ToString(), lastplayerMoney = Gold.ToString(),
                luckyBet = "0", luckyScore = "0", lastplayerluckyMoney = "0",
            });
        }
    }

    public partial class State
    {
        private long m_boardStart;

        /// <summary>The titles of the bulletin board of the settings, numbered from 1, each started AgeSeconds before the server's first look.</summary>
        public List<BulletinTitleInfo> BoardTitles()
        {
            if (m_boardStart == 0)
            {
                m_boardStart = Now() / 1000;
            }
            List<BulletinTitleInfo> titles = new List<BulletinTitleInfo>();
            for (int i = 0; i < Settings.Board.Count; i++)
            {
                Settings.BoardSetting b = Settings.Board[i];
                titles.Add(new BulletinTitleInfo { bulletinId = i + 1, title = b.Title, type = b.Type, status = 1, startTime = m_boardStart - b.AgeSeconds, endTime = m_boardStart + 86400L * 365 });
            }
            return titles;
        }

        /// <summary>The local day (the server's zone) of a time in milliseconds.</summary>
        public static DateTime Day(long millis)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(millis).ToLocalTime().Date;
        }
    }
}
