// Stand-in for the game's server, its account web service and its file host (none of them can be had here).
// One TCP port speaks the game's protocol (handshake, then XXTEA frames of the H2o codec, with the game's own
// codec and message classes); one HTTP port answers the account web service and serves the files of www/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace GameServer
{
    public class Server
    {
        public Settings Settings;
        public State State;
        private TcpListener m_tcp;
        private HttpListener m_http;
        private readonly List<Session> m_sessions = new List<Session>();

        public void Start(Settings settings)
        {
            Settings = settings;
            State = new State(settings);
            H2oCoderManager.registerH2oClass();
            m_tcp = new TcpListener(IPAddress.Parse(settings.Host), settings.SocketPort);
            m_tcp.Start();
            settings.SocketPort = ((IPEndPoint)m_tcp.LocalEndpoint).Port;
            m_http = new HttpListener();
            m_http.Prefixes.Add(string.Format("http://{0}:{1}/", settings.Host, settings.HttpPort));
            m_http.Start();
            new Thread(Accept) { IsBackground = true }.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            m_tcp.Stop();
            m_http.Close();
            lock (m_sessions)
            {
                m_sessions.ForEach(s => s.Close());
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    Session session = new Session(this, m_tcp.AcceptTcpClient());
                    lock (m_sessions)
                    {
                        m_sessions.Add(session);
                    }
                }
            }
            catch (SocketException)
            {
            }
        }

        /// <summary>The sessions connected now, for what the server pushes to other players.</summary>
        public List<Session> Sessions()
        {
            lock (m_sessions)
            {
                return new List<Session>(m_sessions);
            }
        }

        internal void Remove(Session session)
        {
            lock (m_sessions)
            {
                m_sessions.Remove(session);
            }
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext ctx = m_http.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Answer(ctx));
                }
            }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
            {
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            string name = Path.GetFileName(ctx.Request.Url.AbsolutePath);
            byte[] body = null;
            Func<Server, Dictionary<string, string>, object> api;
            if (Web.Api.TryGetValue(Path.GetFileNameWithoutExtension(name), out api))
            {
                object reply;
                lock (State)
                {
                    reply = api(this, Web.Parameters(ctx.Request));
                }
                body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply));
            }
            else if (name != "" && File.Exists(Path.Combine(Settings.Www, name)))
            {
                body = File.ReadAllBytes(Path.Combine(Settings.Www, name));
            }
            else
            {
                ctx.Response.StatusCode = 404;
            }
            if (body != null)
            {
                ctx.Response.ContentLength64 = body.Length;
                if (ctx.Request.HttpMethod != "HEAD")
                {
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                }
            }
            ctx.Response.Close();
        }
    }
}
