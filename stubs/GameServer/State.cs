// The server stand-in's state, in memory only: accounts, their characters, coins, bank balance, items, kept seats.
using System;
using System.Collections.Generic;
using System.Reflection;
using SangoGame;

namespace GameServer
{
    public partial class Account
    {
        public int Id;
        public string Name;
        public string Password;
        public string Code;
        public string Token;
        public GUID LastLock;
        public string OpenId
        {
            get { return "oid" + Id; }
        }
        public List<Character> Characters = new List<Character>();
        public List<SSimpleItem> Items = new List<SSimpleItem>();
    }

    public partial class Character
    {
        public Account Account;
        public GUID Guid;
        public string Name;
        public bool Gender;
        public string Facephoto;
        public string VerifyCode;
        public long Gold;
        public int Level = 1;
        public List<SSimpleItem> Items = new List<SSimpleItem>();
        public List<SimpleKeepData> Kept = new List<SimpleKeepData>();
    }

    public partial class State
    {
        public readonly Settings Settings;
        public readonly Random Random;
        public readonly List<Account> Accounts = new List<Account>();

        public State(Settings settings)
        {
            Settings = settings;
            Random = new Random(settings.Seed);
            foreach (Settings.AccountSetting a in settings.Accounts)
            {
                Account account = AddAccount(a.Account, a.Password);
                account.Verified = a.Verified;
                foreach (string name in a.Characters)
                {
                    AddCharacter(account, name, true, "head1").Level = a.Level;
                }
            }
            // Each part gives out what its settings hold (a method of State named Seed...).
            foreach (MethodInfo part in typeof(State).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (part.Name.StartsWith("Seed") && part.GetParameters().Length == 0)
                {
                    part.Invoke(this, null);
                }
            }
        }

        public Account AddAccount(string name, string password)
        {
            Account account = new Account { Id = Accounts.Count + 1, Name = name, Password = password, CashPoint = Settings.CashPoint };
            Accounts.Add(account);
            return account;
        }

        public Character AddCharacter(Account account, string name, bool gender, string facephoto)
        {
            int n = 0;
            Accounts.ForEach(a => n += a.Characters.Count);
            Character c = new Character { Account = account, Name = name, Gender = gender, Facephoto = facephoto, Gold = Settings.Gold };
            c.Guid = new GUID { firstId = account.Id, secId = 1, lastId = n + 1 };
            account.Characters.Add(c);
            return c;
        }

        public Character FindCharacter(Func<Character, bool> match)
        {
            foreach (Account a in Accounts)
            {
                Character c = a.Characters.Find(x => match(x));
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public string NewCode()
        {
            return Random.Next().ToString("x8") + Random.Next().ToString("x8");
        }

        public long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
