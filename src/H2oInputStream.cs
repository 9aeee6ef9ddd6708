/*
 * Reads H2O primitives from an H2oBuffer: single bytes, base-128 varints, length-prefixed byte
 * runs and strings, and floats and doubles read by the buffer itself.
 */
using System;
using System.Text;

public class H2oInputStream
{
  protected internal static byte readNoVarintByte(H2oBuffer buffer)
  {
    return buffer.get();
  }

  protected internal static long readRawVarint(H2oBuffer buffer)
  {
    int shift = 0;
    long rawVarint = 0;
    // Each byte gives seven low bits, least significant group first, and a set high bit means
    // another byte follows; bytes 0xAC 0x02 give 44 + (2 << 7) = 300. Ten bytes cover 64 bits, and
    // an eleventh continuation throws.
    for (; shift < 64; shift += 7)
    {
      byte nextByte = buffer.get();
      rawVarint |= (long) ((int) nextByte & (int) sbyte.MaxValue) << shift;
      if (((int) nextByte & 128) == 0)
        return rawVarint;
    }
    throw new Exception("malformed varint 64");
  }

  protected internal static bool readBoolean(H2oBuffer buffer)
  {
    // Only the byte 1 reads as true; every other value is false.
    return (int) H2oInputStream.readByte(buffer) == 1;
  }

  protected internal static byte readByte(H2oBuffer buffer)
  {
    return buffer.get();
  }

  protected internal static char readChar(H2oBuffer buffer)
  {
    long rawVarint = H2oInputStream.readRawVarint(buffer);
    // A char must fit 0 to 65535.
    if (rawVarint > (long) ushort.MaxValue || rawVarint < 0L)
      throw new Exception("bad char format!");
    return (char) rawVarint;
  }

  protected internal static short readShort(H2oBuffer buffer)
  {
    long rawVarint = H2oInputStream.readRawVarint(buffer);
    if (rawVarint > (long) short.MaxValue || rawVarint < -32768L)
      throw new Exception("bad short format!");
    return (short) rawVarint;
  }

  protected internal static byte[] readBytes(H2oBuffer buffer)
  {
    long rawLength = H2oInputStream.readRawVarint(buffer);
    // A length outside 0 to int.MaxValue is rejected before the array is allocated.
    if (rawLength < 0L || rawLength > (long) int.MaxValue)
      throw new Exception("bad bytes length!");
    int length = (int) rawLength;
    byte[] destination = new byte[length];
    buffer.get(destination);
    return destination;
  }

  protected internal static string readString(H2oBuffer buffer)
  {
    byte[] bytes = H2oInputStream.readBytes(buffer);
    return bytes == null ? (string) null : Encoding.GetEncoding(CodedInfo.CHARSET_NAME).GetString(bytes);
  }

  protected internal static float readFloat(H2oBuffer buffer)
  {
    return buffer.getFloat();
  }

  protected internal static double readDouble(H2oBuffer buffer)
  {
    return buffer.getDouble();
  }
}
