// Settings of the server stand-in, read from a JSON file (settings.json): addresses, random seed, files folder, accounts.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace GameServer
{
    public partial class Settings
    {
        public string Host = "127.0.0.1";
        public int SocketPort = 9100;
        public int HttpPort = 9180;
        public int Seed = 1;
        public long Gold = 100000;
        public string SmsCode = "123456";
        public string Www = "www";
        public List<string> Games = new List<string>();
        public List<string> Bulletins = new List<string>();
        public List<AccountSetting> Accounts = new List<AccountSetting>();

        public class AccountSetting
        {
            public string Account;
            public string Password;
            public List<string> Characters = new List<string>();
            public int Level = 1;
            public bool Verified;
        }

        public static Settings Load(string path)
        {
            Settings settings = JsonConvert.DeserializeObject<Settings>(File.ReadAllText(path));
            settings.Www = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), settings.Www);
            return settings;
        }
    }
}
