/*
 * Runs the client side of a key handshake: sendHandle ignores its stream argument and builds a
 * fixed 38-byte hello around 32 fresh random bytes, and receiveHandle parses the server's reply
 * into key parameters in BaseCipherHandler's store and then sets the status to STATUS_FINISH.
 */
using System;
using System.IO;
using System.Security.Cryptography;

public class ClientHandShakeHandler : BaseCipherHandler
{
    public ClientHandShakeHandler() { }

    public override void receiveHandle(MemoryStream stream)
    {
        // Type取得
        int iType = stream.ReadByte();
        if (iType != TalsConstance.CONTENT_TYPE_HAND_SHAKE)
        {
            return;
        }


        // MasterKey,ServerRandomSeed取得
        byte[] serverRandomSeed = new byte[NetConstance.PARA_MASTER_KEY_SIZE];
        stream.Read(serverRandomSeed, 0, serverRandomSeed.Length);

        // Random1,Random2取得 
        byte[] serverRandomNum1 = new byte[16];
        byte[] serverRandomNum2 = new byte[16];
        byte[] serverRandom = new byte[16];

        // Random3取得
        stream.Read(serverRandom, 0, serverRandom.Length);

        // ServerRandomSeedからMacKey,Keyに使うRandom1,Random2を取り出す
        System.Array.Copy(serverRandomSeed, 0, serverRandomNum1, 0, 16);
        // The 48-byte seed is split by offset: bytes 0–15 become the MAC key and bytes 32–47 the
        // key, while bytes 16–31 stay only inside the stored master key.
        System.Array.Copy(serverRandomSeed, 32, serverRandomNum2, 0, 16);

        // 基本情報ををセットする
        setParameter(NetConstance.PARA_KEY_MASTER_KEY, serverRandomSeed);
        setParameter(NetConstance.PARA_KEY_MAC_KEY, serverRandomNum1);
        setParameter(NetConstance.PARA_KEY_KEY, serverRandomNum2);
        setParameter(NetConstance.PARA_KEY_ENCRYPT_KEY, serverRandom);

        // StatusをSTATUS_FINISHにセットする
        setParameter(NetConstance.PARA_KEY_STATUS, NetConstance.STATUS_FINISH);
    }

    public override MemoryStream sendHandle(MemoryStream stream)
    {
        // 乱数作成
        RandomNumberGenerator rand = RandomNumberGenerator.Create();
        // 32byteの任意の数値を作成する
        byte[] client_random = new byte[32];
        rand.GetBytes(client_random);

        // メモリーストリームにパケットを突っ込む
        MemoryStream mem = new MemoryStream(38);
        // lengthのサイズ
        int length = 38;

        // lengthのbyteデータを取得
        byte[] bLength = BitConverter.GetBytes(length);
        // 38 is the whole packet including this prefix (4 length + 1 type + 1 version + 32
        // random); reversing makes it big-endian on little-endian hosts, which is how the receiver
        // reads lengths.
        Array.Reverse(bLength);

        mem.Write(bLength, 0, bLength.Length);
        // type md_client_hello=2
        mem.WriteByte(TalsConstance.CONTENT_TYPE_HAND_SHAKE);
        // version 0 固定
        mem.WriteByte(0);

        Array.Reverse(client_random);
        mem.Write(client_random, 0, client_random.Length);

        return mem;
    }
}
