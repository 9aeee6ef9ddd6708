/// <summary>
/// Packs a field number and wire type into one tag: the type sits in the low CodedInfo.TYPE_BITS
/// bits, the field number above them, read back with an unsigned shift.
/// </summary>
public class WireFormat
{
  private static readonly int TAG_TYPE_BITS = CodedInfo.TYPE_BITS;
  private static readonly int TAG_TYPE_MASK = (1 << WireFormat.TAG_TYPE_BITS) - 1;

  private WireFormat()
  {
  }

  protected internal static int getTagWireType(int tag)
  {
    return tag & WireFormat.TAG_TYPE_MASK;
  }

  protected internal static int getTagFieldNumber(int tag)
  {
    return (int) ((uint) tag >> WireFormat.TAG_TYPE_BITS);
  }

  protected internal static int makeTag(int fieldNumber, int wireType)
  {
    return fieldNumber << WireFormat.TAG_TYPE_BITS | wireType;
  }
}
