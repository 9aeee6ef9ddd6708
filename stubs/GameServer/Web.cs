// The account web service of the server stand-in: its paths (by last path segment) and the JSON they answer.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Web;

namespace GameServer
{
    public static class Web
    {
        public static readonly Dictionary<string, Func<Server, Dictionary<string, string>, object>> Api = new Dictionary<string, Func<Server, Dictionary<string, string>, object>>
        {
            { "client_login.php", Login },
        };

        public static Dictionary<string, string> Parameters(HttpListenerRequest request)
        {
            NameValueCollection query = HttpUtility.ParseQueryString(request.Url.Query);
            if (request.HasEntityBody)
            {
                query.Add(HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd()));
            }
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            foreach (string key in query.AllKeys)
            {
                if (key != null)
                {
                    parameters[key] = query[key];
                }
            }
            return parameters;
        }

        private static string Get(Dictionary<string, string> p, string key)
        {
            string value;
            return p.TryGetValue(key, out value) ? value : null;
        }

        private static object Login(Server server, Dictionary<string, string> p)
        {
            Account a = server.State.Accounts.Find(x => x.Name == Get(p, "account"));
            if (a == null || a.Password != Get(p, "password"))
            {
                return new { errcode = "102", errmsg = "wrong account or password" };
            }
            a.Code = server.State.NewCode();
            return new Dictionary<string, string>
            {
                { "location", server.Settings.Host }, { "port", server.Settings.SocketPort.ToString() }, { "login", "login" },
                { "pwd", a.Code }, { "role", a.Characters.Count.ToString() }, { "caid", a.Id.ToString() }
            };
        }
    }
}
