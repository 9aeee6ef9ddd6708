// The account web service of the server stand-in: PlayerPlatform's paths (by name, extension dropped) and the
// JSON their callers parse. A trial account comes with its character. SMS codes are the fixed SmsCode of the
// settings; the deposit page's payment methods and their products are the settings' PaymentMethods; payments
// (opened in the browser, not here) and point cards stay unpaid.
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
            { "login", Login },
            { "register", Register },
            { "register_sms", (s, p) => new object() },
            { "certification_sms", (s, p) => new object() },
            { "certification", Certify },
            { "reset_password", ResetPassword },
            { "forget_password_send_verify", (s, p) => s.State.Accounts.Exists(a => a.Name == Get(p, "condition")) ? new object() : Error("101") },
            { "forget_password_check_verify", ForgetPassword },
            { "get_payment_methods", (s, p) => new { result = "ok", payment_methods = s.Settings.PaymentMethods.ConvertAll(m => new { pm_id = m.Id.ToString(), pm_title = m.Title, pm_hidden = "n" }) } },
            { "get_payment_products", PaymentProducts },
            { "send_to_treasure", (s, p) => Error("110") },
            { "extranet_ip", (s, p) => new { ip = s.Settings.Host, country = "TW" } },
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

        private static object Error(string code)
        {
            return new { errcode = code, errmsg = "error " + code };
        }

        private static Account ByOpenId(Server s, Dictionary<string, string> p)
        {
            return s.State.Accounts.Find(a => a.OpenId == Get(p, "open_id"));
        }

        private static object Login(Server s, Dictionary<string, string> p)
        {
            State state = s.State;
            Account a;
            string type = Get(p, "login_type");
            if (type == "acc")
            {
                a = state.Accounts.Find(x => x.Name == Get(p, "account") && x.Password == Get(p, "password"));
            }
            else if (type == "trailRegister")
            {
                a = state.AddAccount("guest" + (state.Accounts.Count + 1), state.NewCode());
                a.Trial = true;
                state.AddCharacter(a, a.Name, true, "head1");
            }
            else if (type == "third")
            {
                string name = Get(p, "third_type") + ":" + Get(p, "uid");
                a = state.Accounts.Find(x => x.Name == name) ?? state.AddAccount(name, null);
            }
            else
            {
                a = ByOpenId(s, p);
            }
            if (a == null)
            {
                return Error("102");
            }
            a.Code = state.NewCode();
            Dictionary<string, string> reply = new Dictionary<string, string>
            {
                { "location", s.Settings.Host }, { "port", s.Settings.SocketPort.ToString() }, { "login", "login" },
                { "pwd", a.Code }, { "role", a.Characters.Count.ToString() }, { "caid", a.Id.ToString() }, { "open_id", a.OpenId }
            };
            if (type == "trailRegister")
            {
                reply["account"] = a.Name;
                reply["password"] = a.Password;
            }
            return reply;
        }

        private static object Register(Server s, Dictionary<string, string> p)
        {
            bool sms = Get(p, "reg_type") == "sms";
            string name = sms ? Get(p, "phone_number") : Get(p, "mail");
            if (sms && Get(p, "sms_code") != s.Settings.SmsCode)
            {
                return Error("104");
            }
            if (s.State.Accounts.Exists(a => a.Name == name))
            {
                return Error("103");
            }
            return new { open_id = s.State.AddAccount(name, Get(p, "password")).OpenId };
        }

        private static object Certify(Server s, Dictionary<string, string> p)
        {
            Account a = ByOpenId(s, p);
            if (a == null || Get(p, "sms_code") != s.Settings.SmsCode)
            {
                return Error("104");
            }
            if (s.State.Accounts.Exists(x => x != a && x.Name == Get(p, "phone_number")))
            {
                return Error("103");
            }
            a.Name = Get(p, "phone_number");
            a.Password = Get(p, "password");
            a.Verified = true;
            return new { open_id = a.OpenId };
        }

        private static object PaymentProducts(Server s, Dictionary<string, string> p)
        {
            Settings.PaymentMethodSetting m = s.Settings.PaymentMethods.Find(x => x.Id.ToString() == Get(p, "pm_id"));
            if (m == null || m.Products.Count == 0)
            {
                return new { result = "ok", pm_id = Get(p, "pm_id") };
            }
            return new { result = "ok", pm_id = m.Id, pm_title = m.Title, payment_products = m.Products.ConvertAll(x => new { pp_id = x.Id.ToString(), pp_title = x.Title }) };
        }

        private static object ResetPassword(Server s, Dictionary<string, string> p)
        {
            Account a = ByOpenId(s, p);
            if (a == null || a.Password != Get(p, "old_password"))
            {
                return Error("102");
            }
            if (Get(p, "new_password") != Get(p, "confirm_password"))
            {
                return Error("105");
            }
            a.Password = Get(p, "new_password");
            return new object();
        }

        private static object ForgetPassword(Server s, Dictionary<string, string> p)
        {
            Account a = s.State.Accounts.Find(x => x.Name == Get(p, "phone_number"));
            if (a == null || Get(p, "sms_code") != s.Settings.SmsCode)
            {
                return Error("104");
            }
            if (Get(p, "password") != Get(p, "confirm_password"))
            {
                return Error("105");
            }
            a.Password = Get(p, "password");
            return new object();
        }
    }
}
