/*
 * Frames outgoing messages and unframes incoming ones. sendHandle appends 11 zero bytes and
 * XXTEA-encrypts the result with the key stored in shared parameter slot 14. It then prefixes a
 * four-byte big-endian total length and a type byte 3. receiveHandle undoes that framing and
 * queues decode on the factory. decode checks two start flags and a length, reads a message type
 * id, and hands the H2O-decoded body to NetAsync.receiveResponese.
 */
using System;
using System.IO;
using UnityEngine;

public class ClientFinialHandler : BaseCipherHandler
{
  public const byte START_FLAG1 = 127;
  public const byte START_FLAG2 = 255;
  private FactoryTest.Factory factory = new FactoryTest.Factory(1);

  public override void receiveHandle(MemoryStream stream)
  {
    if (stream.ReadByte() != 3)
      return;
    byte[] buffer = new byte[4]
    {
      stream.GetBuffer()[0],
      stream.GetBuffer()[1],
      stream.GetBuffer()[2],
      stream.GetBuffer()[3]
    };
    if (BitConverter.IsLittleEndian)
      Array.Reverse((Array) buffer);
    int int32 = BitConverter.ToInt32(buffer, 0);
    // The header length counts its own five bytes, so a header of 37 leaves 32 ciphertext bytes; a
    // shorter or incomplete frame is dropped silently.
    if (int32 < 5 || (long) (int32 - 5) > stream.Length - stream.Position)
      return;
    byte[] source = new byte[int32 - 5];
    stream.Read(source, 0, int32 - 5);
    byte[] decrypted = XXTEA.Decrypt(source, this.getParameter(14) as byte[]);
    int length = (int) decrypted[decrypted.Length - 1];
    MemoryStream decryptStream = new MemoryStream(decrypted);
    // The last decrypted byte gives a padding count, and that many bytes are cut off along with
    // the 11 that sendHandle appends, so 40 bytes ending in 5 keep 24.
    decryptStream.SetLength(decryptStream.Length - (long) length - 11L);
    this.factory.TryAddAction((System.Action) (() => this.decode(decryptStream)));
  }

  public override MemoryStream sendHandle(MemoryStream stream)
  {
    stream.Write(new byte[11], 0, 11);
    byte[] buffer = XXTEA.Encrypt(stream.ToArray(), this.getParameter(14) as byte[]);
    int length = buffer.Length;
    MemoryStream memoryStreamNet = new MemoryStream(5 + length);
    byte[] bytes = BitConverter.GetBytes(5 + length);
    Array.Reverse((Array) bytes);
    memoryStreamNet.Write(bytes, 0, bytes.Length);
    memoryStreamNet.WriteByte((byte) 3);
    memoryStreamNet.Write(buffer, 0, length);
    return memoryStreamNet;
  }

  private int streamReadInt(MemoryStream stream)
  {
    byte[] buffer = new byte[4];
    stream.Read(buffer, 0, buffer.Length);
    // Always reverses the four bytes it reads, whereas receiveHandle reverses only on
    // little-endian hosts.
    Array.Reverse((Array) buffer);
    return BitConverter.ToInt32(buffer, 0);
  }

  private void decode(MemoryStream stream)
  {
    byte startFlag1 = (byte) stream.ReadByte();
    if ((int) startFlag1 != (int) sbyte.MaxValue)
    {
      Debuger.Log((object) "start flag 1 is error!");
    }
    else
    {
      byte startFlag2 = (byte) stream.ReadByte();
      if ((int) startFlag2 != (int) byte.MaxValue)
      {
        Debuger.Log((object) "start flag 2 is error!");
      }
      else
      {
        int length = this.streamReadInt(stream);
        int remaining = (int) stream.Length - (int) stream.Position;
        if (remaining < length)
        {
          Debuger.Log((object) "Data not enough");
        }
        else
        {
          int messageTypeId = this.streamReadInt(stream);
          // One byte between the type id and the encoded body is skipped without being checked.
          stream.ReadByte();
          object obj = H2oCoderManager.decodeByte(stream);
          if (obj == null)
            Debug.LogError((object) string.Format("H2O解碼失敗 MessageTypeID: {0} ({1})", (object) messageTypeId, (object) (MessageTypeID) messageTypeId));
          NetAsync.receiveResponese(messageTypeId, obj);
        }
      }
    }
  }
}
