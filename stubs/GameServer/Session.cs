// One client connection of the server stand-in: the handshake (48-byte block and 16-byte key), then XXTEA frames,
// requests decoded with the game's H2oCoderManager and dispatched on their MessageTypeID, replies encoded with H2oEncoder.
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public class Session
    {
        public readonly Server Server;
        public Account Account;
        public Character Player;
        private readonly TcpClient m_client;
        private readonly NetworkStream m_stream;
        private byte[] m_key;

        public Session(Server server, TcpClient client)
        {
            Server = server;
            m_client = client;
            m_stream = client.GetStream();
            new Thread(Run) { IsBackground = true }.Start();
        }

        public void Close()
        {
            m_client.Close();
        }

        private void Run()
        {
            try
            {
                while (true)
                {
                    byte[] frame = Read(ReadInt(Read(4), 0) - 4);
                    if (frame[0] == TalsConstance.CONTENT_TYPE_HAND_SHAKE)
                    {
                        byte[] block = new byte[NetConstance.PARA_MASTER_KEY_SIZE + 16];
                        lock (Server.State)
                        {
                            Server.State.Random.NextBytes(block);
                        }
                        m_key = block[NetConstance.PARA_MASTER_KEY_SIZE..];
                        Write(TalsConstance.CONTENT_TYPE_HAND_SHAKE, block);
                    }
                    else if (frame[0] == TalsConstance.CONTENT_TYPE_APP_DATA)
                    {
                        Receive(XXTEA.Decrypt(frame[1..], m_key));
                    }
                }
            }
            catch (Exception e)
            {
                if (!(e is IOException || e is ObjectDisposedException || e is EndOfStreamException))
                {
                    Console.WriteLine("GameServer: connection dropped: {0}", e);
                }
            }
            finally
            {
                m_client.Close();
                Server.Remove(this);
            }
        }

        private void Receive(byte[] p)
        {
            int pos = 6;
            if (p[pos++] != 0)
            {
                int n = 0;
                for (int shift = 0; ; shift += 7)
                {
                    n |= (p[pos] & 0x7F) << shift;
                    if ((p[pos++] & 0x80) == 0)
                    {
                        break;
                    }
                }
                pos += n;
            }
            MessageTypeID id = (MessageTypeID)ReadInt(p, pos);
            object body = H2oCoderManager.decodeByte(new MemoryStream(p, pos + 5, 6 + ReadInt(p, 2) - pos - 5));
            Action<Session, object> handler;
            if (!Replies.Handlers.TryGetValue(id, out handler))
            {
                Console.WriteLine("GameServer: no reply for {0} ({1})", id, (int)id);
                return;
            }
            try
            {
                lock (Server.State)
                {
                    handler(this, body);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("GameServer: {0} failed: {1}", id, e);
            }
        }

        public void Send(MessageTypeID id, object body)
        {
            byte[] b = H2oEncoder.encodeToBytes(body);
            byte[] p = new byte[12 + b.Length + 11];
            p[0] = 0x7F;
            p[1] = 0xFF;
            WriteInt(p, 2, 6 + b.Length);
            WriteInt(p, 6, (int)id);
            p[11] = H2oCoderManager.CODEC_TYPE_H2O;
            b.CopyTo(p, 12);
            Write(TalsConstance.CONTENT_TYPE_APP_DATA, XXTEA.Encrypt(p, m_key));
        }

        public void Reply(MessageTypeID request, object body)
        {
            Send((MessageTypeID)int.Parse(CommonFunc.GetStringValue(request)), body);
        }

        private void Write(byte type, byte[] payload)
        {
            byte[] frame = new byte[5 + payload.Length];
            WriteInt(frame, 0, frame.Length);
            frame[4] = type;
            payload.CopyTo(frame, 5);
            lock (m_stream)
            {
                m_stream.Write(frame, 0, frame.Length);
            }
        }

        private byte[] Read(int n)
        {
            byte[] data = new byte[n];
            m_stream.ReadExactly(data, 0, n);
            return data;
        }

        private static int ReadInt(byte[] b, int i)
        {
            return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
        }

        private static void WriteInt(byte[] b, int i, int v)
        {
            b[i] = (byte)(v >> 24);
            b[i + 1] = (byte)(v >> 16);
            b[i + 2] = (byte)(v >> 8);
            b[i + 3] = (byte)v;
        }
    }
}
