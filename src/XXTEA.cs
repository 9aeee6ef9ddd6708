/*
 * Wraps XXTEA for byte arrays. Encrypt packs the bytes into words, adds a length word, encrypts
 * them and unpacks every word. Decrypt unpacks without the length word and then trusts the stored
 * length only if it is at most three bytes short of the word data. The key always goes through
 * FixKey, so the word routines always get four key words. Empty input comes back unchanged in both
 * directions.
 */
using System;

/// <summary>
/// XXTEA (Corrected Block TEA) over byte arrays: little-endian words, the data length stored as a last word,
/// a 16-byte key (shorter keys are zero-padded). Decrypt gives null when the stored length does not fit.
/// </summary>
public static class XXTEA
{
    /// <summary>
    /// Added to sum once per round when encrypting and taken off once per round when decrypting;
    /// uint arithmetic wraps in C#'s default unchecked context.
    /// </summary>
    private const uint DELTA = 0x9E3779B9;

    public static byte[] Encrypt(byte[] data, byte[] key)
    {
        if (data.Length == 0)
        {
            return data;
        }
        // Non-empty input always gains a length word, so it has at least two words and the encrypt
        // routine never skips.
        return ToBytes(Encrypt(ToUInts(data, true), ToUInts(FixKey(key), false)), false);
    }

    public static byte[] Decrypt(byte[] data, byte[] key)
    {
        if (data.Length == 0)
        {
            return data;
        }
        return ToBytes(Decrypt(ToUInts(data, false), ToUInts(FixKey(key), false)), true);
    }

    /// <summary>
    /// k has four words, and (p &amp; 3) ^ e always stays within 0 to 3.
    /// </summary>
    private static uint MX(uint sum, uint y, uint z, int p, uint e, uint[] k)
    {
        return (((z >> 5) ^ (y << 2)) + ((y >> 3) ^ (z << 4))) ^ ((sum ^ y) + (k[(p & 3) ^ e] ^ z));
    }

    private static uint[] Encrypt(uint[] v, uint[] k)
    {
        int n = v.Length - 1;
        if (n < 1)
        {
            return v;
        }
        uint z = v[n], y, sum = 0;
        // The round count falls as the block grows: three words (n = 2) give 6 + 52 / 3 = 23
        // rounds.
        for (int q = 6 + 52 / (n + 1); q > 0; q--)
        {
            sum += DELTA;
            uint e = (sum >> 2) & 3;
            int p;
            for (p = 0; p < n; p++)
            {
                y = v[p + 1];
                z = v[p] += MX(sum, y, z, p, e, k);
            }
            y = v[0];
            // The last word uses the p left at n by the loop, and it mixes with v[0] to close the
            // cycle.
            z = v[n] += MX(sum, y, z, p, e, k);
        }
        return v;
    }

    private static uint[] Decrypt(uint[] v, uint[] k)
    {
        int n = v.Length - 1;
        if (n < 1)
        {
            return v;
        }
        int q = 6 + 52 / (n + 1);
        // Starts from the final encryption sum; because DELTA is odd, sum first returns to 0 after
        // exactly q subtractions.
        uint z, y = v[0], sum = (uint)q * DELTA;
        for (; sum != 0; sum -= DELTA)
        {
            uint e = (sum >> 2) & 3;
            int p;
            for (p = n; p > 0; p--)
            {
                z = v[p - 1];
                y = v[p] -= MX(sum, y, z, p, e, k);
            }
            z = v[n];
            // The loop leaves p at 0, the index encryption used for v[0].
            y = v[0] -= MX(sum, y, z, p, e, k);
        }
        return v;
    }

    private static byte[] FixKey(byte[] key)
    {
        byte[] fixedKey = new byte[16];
        Array.Copy(key, fixedKey, Math.Min(16, key.Length));
        return fixedKey;
    }

    private static uint[] ToUInts(byte[] data, bool withLength)
    {
        // Rounds up to whole words: 5 bytes give 2 words, or 3 words with the length word.
        int n = (data.Length + 3) >> 2;
        uint[] result = new uint[withLength ? n + 1 : n];
        for (int i = 0; i < data.Length; i++)
        {
            // Little-endian packing: byte i goes into word i / 4 at bit offset 8 × (i % 4), so
            // bytes 01 02 become 0x0201.
            result[i >> 2] |= (uint)data[i] << ((i & 3) << 3);
        }
        if (withLength)
        {
            result[n] = (uint)data.Length;
        }
        return result;
    }

    private static byte[] ToBytes(uint[] data, bool withLength)
    {
        int n = data.Length << 2;
        if (withLength)
        {
            int m = (int)data[data.Length - 1];
            n -= 4;
            // Three words give n = 12 - 4 = 8, so the stored length must be 5 to 8; any other
            // value yields null.
            if (m < n - 3 || m > n)
            {
                return null;
            }
            n = m;
        }
        byte[] result = new byte[n];
        for (int i = 0; i < n; i++)
        {
            result[i] = (byte)(data[i >> 2] >> ((i & 3) << 3));
        }
        return result;
    }
}
