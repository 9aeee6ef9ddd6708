/// <summary>
/// Writes the values that H2oInputStream reads: single bytes, varints, length-prefixed byte runs,
/// strings in CodedInfo.CHARSET_NAME, tags, and floats and doubles encoded by the buffer. Varints
/// go out seven bits per byte, low group first, with the high bit marking that another byte
/// follows.
/// </summary>
public class H2oOutputStream
{
  protected internal static void writeBoolean(H2oBuffer buffer, bool value)
  {
    buffer.put(value ? 1 : 0);
  }

  protected internal static void writeByte(H2oBuffer buffer, byte value)
  {
    buffer.put((int) value);
  }

  protected internal static void writeNumber(H2oBuffer buffer, long value)
  {
    H2oOutputStream.writeRawVarint(buffer, value);
  }

  protected internal static void writeFloat(H2oBuffer buffer, float value)
  {
    buffer.putFloat(value);
  }

  protected internal static void writeDouble(H2oBuffer buffer, double value)
  {
    buffer.putDouble(value);
  }

  protected internal static void writeString(H2oBuffer buffer, string value)
  {
    H2oOutputStream.writeBytes(buffer, System.Text.Encoding.GetEncoding(CodedInfo.CHARSET_NAME).GetBytes(value));
  }

  protected internal static void writeBytes(H2oBuffer buffer, byte[] value)
  {
    H2oOutputStream.writeRawVarint(buffer, (long) value.Length);
    buffer.put(value);
  }

  protected internal static void writeTag(H2oBuffer buffer, int field, int wireType)
  {
    H2oOutputStream.writeRawVarint(buffer, (long) WireFormat.makeTag(field, wireType));
  }

  protected internal static void writeRawVarint(H2oBuffer buffer, long value)
  {
    while (true)
    {
      // While bits above the low seven remain, emits seven of them with 0x80 set and shifts right
      // logically; 300 gives 0xAC then 0x02. movebyte64 clears the sign bit on every step, so a
      // negative value ends after ten bytes instead of looping.
      if ((value & -128L) != 0L)
      {
        buffer.put((int) (byte) (value & (long) sbyte.MaxValue | 128L));
        value = H2oOutputStream.movebyte64(value, 7);
      }
      else
        break;
    }
    buffer.put((int) (byte) value);
  }

  protected internal static void writeRawVarint(H2oBuffer buffer, int index, long value)
  {
    // Uses the same encoding into a ten-byte scratch array, which goes to buffer.insert at index
    // instead of being appended.
    int srcLength = 0;
    byte[] src = new byte[10];
    while (true)
    {
      if ((value & -128L) != 0L)
      {
        src[srcLength++] = (byte) (value & (long) sbyte.MaxValue | 128L);
        value = H2oOutputStream.movebyte64(value, 7);
      }
      else
        break;
    }
    src[srcLength++] = (byte) value;
    buffer.insert(index, src, srcLength);
  }

  protected internal static int computeRawVarintSize(long value)
  {
    // Each mask tests whether the value fits in 7k bits; 300 fails the 7-bit test and passes the
    // 14-bit one, giving 2, and any negative value needs 10.
    if ((value & -128L) == 0L)
      return 1;
    if ((value & -16384L) == 0L)
      return 2;
    if ((value & -2097152L) == 0L)
      return 3;
    if ((value & -268435456L) == 0L)
      return 4;
    if ((value & -34359738368L) == 0L)
      return 5;
    if ((value & -4398046511104L) == 0L)
      return 6;
    if ((value & -562949953421312L) == 0L)
      return 7;
    if ((value & -72057594037927936L) == 0L)
      return 8;
    return (value & long.MinValue) == 0L ? 9 : 10;
  }

  private static int movebyte(int x, int y)
  {
    // Clearing the sign bit after each one-bit arithmetic shift makes the result a logical shift.
    int num = int.MaxValue;
    for (int index = 0; index < y; ++index)
    {
      x >>= 1;
      x &= num;
    }
    return x;
  }

  private static long movebyte64(long x, int y)
  {
    long num = long.MaxValue;
    for (int index = 0; index < y; ++index)
    {
      x >>= 1;
      x &= num;
    }
    return x;
  }
}
