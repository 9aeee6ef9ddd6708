/*
 * Reads and writes bytes through a single cursor, m_position. Puts advance the cursor and grow the
 * array when needed, gets read onward from wherever the cursor stands, and toBytes copies only the
 * bytes before it. Floats and doubles travel as their raw bit patterns, most significant byte
 * first. A buffer built from existing bytes reads from 0, while an empty one starts with 64 bytes
 * of room.
 */
using System;

/// <summary>
/// H2o 編碼用的位元組緩衝 (big-endian): 寫入時自動擴充, 讀取時從頭依序取出
/// </summary>
public class H2oBuffer
{
    private byte[] m_data;
    private int m_position;

    public H2oBuffer()
    {
        m_data = new byte[64];
    }

    public H2oBuffer(byte[] data)
    {
        m_data = data;
    }

    public int position()
    {
        return m_position;
    }

    public byte get()
    {
        return m_data[m_position++];
    }

    public void get(byte[] dst)
    {
        Array.Copy(m_data, m_position, dst, 0, dst.Length);
        m_position += dst.Length;
    }

    public float getFloat()
    {
        // Four bytes are joined big-endian and reinterpreted as float bits, so 3F 80 00 00 gives
        // 1.0.
        return BitConverter.Int32BitsToSingle((int)getBits(4));
    }

    public double getDouble()
    {
        return BitConverter.Int64BitsToDouble(getBits(8));
    }

    public void put(int b)
    {
        ensure(1);
        m_data[m_position++] = (byte)b;
    }

    public void put(byte[] src)
    {
        // Inserting at the cursor moves no bytes, so this simply appends all of src.
        insert(m_position, src, src.Length);
    }

    public void putFloat(float value)
    {
        putBits(BitConverter.SingleToInt32Bits(value), 4);
    }

    public void putDouble(double value)
    {
        putBits(BitConverter.DoubleToInt64Bits(value), 8);
    }

    /// <summary>
    /// Opens a gap of len bytes at index by shifting the bytes between index and the cursor upward,
    /// then copies src into the gap.
    /// </summary>
    public void insert(int index, byte[] src, int len)
    {
        ensure(len);
        Array.Copy(m_data, index, m_data, index + len, m_position - index);
        Array.Copy(src, 0, m_data, index, len);
        m_position += len;
    }

    public byte[] toBytes()
    {
        byte[] bytes = new byte[m_position];
        Array.Copy(m_data, bytes, m_position);
        return bytes;
    }

    private long getBits(int size)
    {
        long bits = 0;
        for (int i = 0; i < size; i++)
        {
            bits = (bits << 8) | get();
        }
        return bits;
    }

    private void putBits(long bits, int size)
    {
        for (int i = size - 1; i >= 0; i--)
        {
            put((int)(bits >> (i * 8)));
        }
    }

    private void ensure(int len)
    {
        if (m_position + len > m_data.Length)
        {
            // Doubling keeps growth cheap over many puts, and the max covers a single large
            // request. For example, 64 bytes with 10 used and 200 requested grows to 210.
            Array.Resize(ref m_data, Math.Max(m_data.Length * 2, m_position + len));
        }
    }
}
