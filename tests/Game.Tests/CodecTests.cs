/*
 * Checks the wire codec and the config loader. A hall list response is framed, encrypted with
 * XXTEA and decoded back. Malformed input returns null: a wrong key, an unknown codec byte or an
 * unregistered class number. An empty array leaves the fields after it readable. Config values of
 * another type are converted to the field's type.
 */
using SangoGame;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

// The wire: H2oCoderManager frames the H2oEncoder body, XXTEA encrypts it under the handshake key.
public class CodecTests
{
    static CodecTests()
    {
        // Runs once before any test, so decodeByte can map class numbers back to message types.
        H2oCoderManager.registerH2oClass();
    }

    static SHallTypeData Hall(string type, bool open, long time)
    {
        var hall = new SHallTypeData();
        hall.setGameType(type);
        hall.setOpen(open);
        hall.setOpenTime(time);
        return hall;
    }

    [Fact]
    public void FramedMessageComesBackEqualThroughXxteaAndTheDecoder()
    {
        var message = new SLobbyHallListResponse();
        message.setErrorCode(-7);
        // A long of 1L << 40 and a non-ASCII name check that wide numbers and multibyte strings
        // survive the round trip.
        message.setDataList(new List<SHallTypeData> { Hall("BALL", true, 1L << 40), Hall("中文", false, 0) });
        // Eleven zero bytes are appended after the frame, so its last byte is zero and the length
        // taken below drops only those eleven.
        byte[] sent = H2oCoderManager.encodeByte(message, (int)MessageTypeID.S_LOBBY_HALLTYPELIST_RESPONSE, "lobby").ToArray().Concat(new byte[11]).ToArray();
        // The key is 17, 34, … and wraps at the sixteenth byte: 16 × 17 = 272, which casts to 16.
        byte[] key = Enumerable.Range(1, 16).Select(i => (byte)(i * 17)).ToArray();

        byte[] encrypted = XXTEA.Encrypt(sent, key);
        byte[] back = XXTEA.Decrypt(encrypted, key);

        // Only the first sent.Length bytes are compared, because the ciphertext can be longer than
        // the plaintext.
        Assert.NotEqual(sent, encrypted.Take(sent.Length));
        Assert.Equal(sent, back);
        var stream = new MemoryStream(back, 0, back.Length - back[^1] - 11);
        // Skips the header fields ahead of the body; these summed widths must match the layout
        // encodeByte writes, or decoding starts mid-field.
        stream.Position = 2 + 4 + H2oEncoder.encodeToBytes("lobby").Length + 4 + 1;
        var decoded = Assert.IsType<SLobbyHallListResponse>(H2oCoderManager.decodeByte(stream));
        Assert.Equal(-7, decoded.getErrorCode());
        Assert.Equal(new[] { "BALL", "中文" }, decoded.getDataList().Select(h => h.getGameType()));
        Assert.Equal(1L << 40, decoded.getDataList()[0].getOpenTime());
        Assert.Equal(H2oEncoder.encodeToBytes(message), H2oEncoder.encodeToBytes(decoded));
    }

    [Fact]
    public void NullFieldStaysNullWhileWrongKeyUnknownCodecOrUnknownClassGivesNoMessage()
    {
        byte[] frame = H2oEncoder.encodeToBytes(new SLobbyHallListResponse());
        Assert.Null(((SLobbyHallListResponse)H2oDecoder.decode(frame)).getDataList());
        byte[] key = new byte[16];
        byte[] other = Enumerable.Repeat((byte)1, 16).ToArray();
        // A decrypt under another key may give null or wrong bytes; ?? turns null into an empty
        // array, so NotEqual holds either way.
        Assert.NotEqual(frame, XXTEA.Decrypt(XXTEA.Encrypt(frame, key), other) ?? new byte[0]);
        // A leading 0x05 is not taken as a codec byte, so no message comes back.
        var stream = new MemoryStream(new byte[] { 0x05 }.Concat(frame).ToArray());
        Assert.Null(H2oCoderManager.decodeByte(stream));
        // The message's class number (205, varint CD 01) turned into one that nothing registers (9999, 8F 4E).
        int at = Enumerable.Range(0, frame.Length - 1).First(i => frame[i] == 0xCD && frame[i + 1] == 0x01);
        byte[] unknown = (byte[])frame.Clone();
        unknown[at] = 0x8F;
        unknown[at + 1] = 0x4E;
        Assert.Null(H2oCoderManager.decodeByte(new MemoryStream(new byte[] { H2oCoderManager.CODEC_TYPE_H2O }.Concat(unknown).ToArray())));
        // The untouched frame behind the same codec byte decodes, so the null above comes from the
        // class number alone.
        Assert.IsType<SLobbyHallListResponse>(H2oCoderManager.decodeByte(new MemoryStream(new byte[] { H2oCoderManager.CODEC_TYPE_H2O }.Concat(frame).ToArray())));
    }

    [Fact]
    public void EmptyArrayLeavesTheFieldsAfterItReadable()
    {
        var stage = new MINERBingoScoreInfo { totalscore = 120, bonusInfos = new Dictionary<int, MINERBonusInfos>
        {
            { 7, new MINERBonusInfos { totalRounds = 3, initAmounts = new int[0] } },
            { 8, new MINERBonusInfos { totalRounds = 4, initAmounts = new[] { 5, 6 } } }
        } };
        var decoded = Assert.IsType<MINERBingoScoreInfo>(H2oDecoder.decode(H2oEncoder.encodeToBytes(stage)));
        // Values are compared in the order the dictionary enumerates them, which here follows
        // insertion: 7 then 8.
        Assert.Equal(new[] { 3, 4 }, decoded.bonusInfos.Values.Select(b => b.totalRounds));
        Assert.Equal(new[] { 5, 6 }, decoded.bonusInfos[8].initAmounts);
        Assert.Equal(120, decoded.totalscore);
    }

    // The config tables: AMF3 maps copied into fields by name.
    [Fact]
    public void ConfigValueOfAnotherTypeTakesTheFieldsType()
    {
        // The double 3.0 lands in an int field as 3, and the int 2 lands in a string field as "2".
        var effect = AMFunction.AMFTrans(new AMF.AMFObject { { "rate", 3.0 }, { "effectType", 2 } }, new SGWinScoreEffect());
        Assert.Equal(3, effect.rate);
        Assert.Equal("2", effect.effectType);
    }

    /// <summary>
    /// Mirrors the config's shape with intro declared as an array, so loading the same file through
    /// AMFDymic tests array filling.
    /// </summary>
    public class LimitTable
    {
        public Limits dataMap;
        public class Limits { public Lists BASIC_LV_UP; }
        public class Lists { public int[] intro; }
    }

    [Fact]
    public void ConfigArrayFieldIsFilledAsAListFieldIs()
    {
        var limits = GameLimitInfo_AMFConfig.Instance.dataMap.BASIC_LV_UP;
        Assert.Equal(limits.intro, AMFDymic<LimitTable>.Get("GameLimitInfo.bin").dataMap.BASIC_LV_UP.intro);
    }
}
