// The server stand-in's seat-list state, shared by every seat-list game: the machines of each game and hall, who
// sits at or keeps each one, its last screen, its spins since the last bonus and its days of play.
using System;
using System.Collections.Generic;
using SangoGame;

namespace GameServer
{
    public class Machine
    {
        public string Game;
        public string Hall;
        public int Id;
        public Character Player;   // who sits at it or keeps it
        public bool Kept;          // the player left it kept (until KeepUntil)
        public long KeepUntil;     // in the server's milliseconds
        public List<int> Screen;   // the last screen, shown again at the seat verify
        public List<int> Unopen = new List<int> { 0 };  // spins since the last bonus, then the earlier counts
        public List<Day> Days = new List<Day>();        // newest first

        public string SeatId
        {
            get { return Id.ToString(); }
        }

        /// <summary>0 free, 1 played, 2 kept (the seat list's states).</summary>
        public int Stat
        {
            get { return Player == null ? 0 : Kept ? 2 : 1; }
        }

        /// <summary>Today's totals (nothing played yet: all 0).</summary>
        public Day Today()
        {
            string today = DateTime.Now.ToString("yyyy/MM/dd");
            if (Days.Count == 0 || Days[0].Date != today)
            {
                Days.Insert(0, new Day { Date = today });
            }
            return Days[0];
        }

        /// <summary>Counts a round into today's totals and the spins since the last bonus (a bonus starts a new count).</summary>
        public Day Record(long bet, long payout, bool bonus)
        {
            Today();
            Days[0].Bet += bet;
            Days[0].Payout += payout;
            Days[0].Spins++;
            Unopen[0]++;
            if (bonus)
            {
                Days[0].Bonus++;
                Unopen.Insert(0, 0);
            }
            return Days[0];
        }
    }

    public class Day
    {
        public string Date;
        public long Bet;
        public long Payout;
        public int Bonus;
        public int Spins;
    }

    public partial class Character
    {
        public Machine Seat;       // the machine this character sits at now
        public object AutoSpin;    // the auto-play option of its last spin, until it stops auto-play
    }

    public partial class Settings
    {
        public int Machines = 10;          // machines in each hall of a seat-list game
        public int KeepMinutes = 60;       // how long a kept seat stays kept
    }

    public partial class State
    {
        private readonly Dictionary<string, List<Machine>> m_halls = new Dictionary<string, List<Machine>>();

        /// <summary>The machines of a game's hall (null: the game's one hall), made on first use.</summary>
        public List<Machine> Machines(string game, string hall)
        {
            string key = game + "/" + (hall ?? "");
            List<Machine> list;
            if (!m_halls.TryGetValue(key, out list))
            {
                m_halls[key] = list = new List<Machine>();
                for (int i = 1; i <= Settings.Machines; i++)
                {
                    list.Add(new Machine { Game = game, Hall = hall, Id = i });
                }
            }
            return list;
        }

        /// <summary>Frees a machine and drops its keep from its player's kept seats.</summary>
        public void Free(Machine m)
        {
            if (m.Player != null)
            {
                m.Player.Kept.RemoveAll(k => k.game == m.Game && k.seatid == m.SeatId);
                if (m.Player.Seat == m)
                {
                    m.Player.Seat = null;
                }
            }
            m.Player = null;
            m.Kept = false;
        }
    }
}
