/*
 * Sends log lines to a remote web endpoint. SendLog queues the work on a FactoryTest.Factory. That
 * work packs the text, the user's nickname and the link mode into a Log object, turns it into JSON
 * and then into DES-encrypted hex. It posts that as form field l in a hand-written HTTP request
 * over a TCP socket on port 80, and no response is read.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.IO;
using UnityEngine;

public class WebLog : InstanceMaker<WebLog> {

    string host = "weblog.example";
    FactoryTest.Factory factory = new FactoryTest.Factory(1);

    /// <summary>
    /// virtual so a subclass can report a different sender name.
    /// </summary>
    public virtual string GetName() {
        return User.instance.userData.NickName;
    }

    public void SendLog(string log) {
        factory.TryAddAction(() => {
            Send(log);
        });
    }
    void Send(string log) {
        Send(host, string.Format("l={0}", new Log(log, GetName(), UtilityConfig.GetGameSetting().e_LinkMode.ToString()).encode));
    }
    /// <summary>
    /// Tries the resolved addresses in order and keeps the first connected socket; Connect throws
    /// when an address refuses, and that exception leaves the method.
    /// </summary>
    Socket ConnectSocket(string server, int port) {
        Socket s = null;
        IPHostEntry hostEntry = null;
        hostEntry = Dns.GetHostEntry(server);
        foreach (IPAddress address in hostEntry.AddressList) {
            IPEndPoint ipe = new IPEndPoint(address, port);
            Socket tempSocket = new Socket(ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            tempSocket.Connect(ipe);

            if (tempSocket.Connected) {
                s = tempSocket;
                break;
            }
            else {
                continue;
            }
        }
        return s;
    }

    void Send(string host, string postData) {
        string template = "POST /index2.php HTTP/1.1\r\n" +
            "Host: {0}\r\n" +
            "Connection: Keep-Alive\r\n" +
            "Content-Type: application/x-www-form-urlencoded\r\n" +
            "Content-Length: {1}\r\n\r\n" +
            "{2}\r\n";
        // Content-Length counts the UTF-8 bytes of the body, so a body with one é counts one more
        // than its characters.
        template = string.Format(template, host, Encoding.UTF8.GetBytes(postData).Length, postData);
        Byte[] bytesSent = Encoding.UTF8.GetBytes(template);

        // Create a socket connection with the specified server and port.
        using (Socket s = ConnectSocket(host, 80)) {
            s.Send(bytesSent, bytesSent.Length, 0);
        }
    }

    /// <summary>
    /// The constructor sets the fields before serializing, and encode is a property, so the JSON
    /// holds only name, log and server.
    /// </summary>
    class Log {
        public Log(string log, string name,string server) {
            this.name = name;
            this.log = log;
            this.server = server;
            string logJson = JsonUtility.ToJson(this) ;
            var bytes= Encoding.UTF8.GetBytes(logJson);
            encode = Des.EncryptDES(logJson, "CHANGEME");
            Debuger.LogWarning(encode);
        }
        public string name;
        public string log;
        public string server;
        public string encode { get; private set; }
    }
    public class Des {
        public static string EncryptDES(string encryptString, string encryptKey = "CHANGEME") {
            try {
                // Only the first 8 ASCII characters form the key, and the same 8 bytes serve as
                // IV; a shorter key makes Substring throw and the catch returns null.
                byte[] rgbKey = Encoding.ASCII.GetBytes(encryptKey.Substring(0, 8));
                byte[] rgbIV = rgbKey;
                byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptString);
                DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                StringBuilder ret = new StringBuilder();
                // Uppercase hex, two characters per byte, so 16 encrypted bytes become 32
                // characters.
                foreach (byte b in mStream.ToArray()) {
                    ret.AppendFormat("{0:X2}", b);
                }ret.ToString();
                return ret.ToString();
            }
            catch { return null; }
        }
        /// <summary>
        /// Reverses EncryptDES by turning each pair of hex digits into one byte; the whole key is
        /// used here, so it must be exactly 8 ASCII characters, and any error returns null.
        /// </summary>
        public static string DecryptDES(string decryptString, string decryptKey = "CHANGEME") {
            try {
                byte[] rgbKey = Encoding.ASCII.GetBytes(decryptKey);
                byte[] rgbIV = rgbKey;
                byte[] inputByteArray = new byte[decryptString.Length / 2];
                for (int x = 0; x < decryptString.Length / 2; x++) {
                    int i = (Convert.ToInt32(decryptString.Substring(x * 2, 2), 16));
                    inputByteArray[x] = (byte)i;
                }
                DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
                MemoryStream mStream = new MemoryStream();
                CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
                cStream.Write(inputByteArray, 0, inputByteArray.Length);
                cStream.FlushFinalBlock();
                return Encoding.UTF8.GetString(mStream.ToArray());
            }
            catch { return null; }
        }
    }
}
