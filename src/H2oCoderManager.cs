/*
 * Builds outgoing message frames into a MemoryStream, reads the body back out of incoming ones,
 * and binds numeric codes to message types for the H2O codec. On the encode path, H2oEncoder turns
 * the object and the module ID into bytes. A header is then written ahead of the body: start flag,
 * overall length, module ID bytes, message type, an encoding byte and a codec byte, with
 * multi-byte integers flipped by byteRevers. On the decode path, only the codec byte and the bytes
 * after it are read from the stream's current position, and the body goes to H2oDecoder when that
 * byte is CODEC_TYPE_H2O. Registration walks one long list of number–type pairs into CodedInfo and
 * then calls CodedInfo.registerFields, and both public registration entry points run that same
 * sequence.
 */
using System;
using System.IO;

/// <summary>
/// The header layout exists only as the order of Write calls in encodeByte. decodeByte reads the
/// codec byte of that same layout as the first byte of its stream. Moving, adding or resizing a
/// header field therefore shifts where the codec byte lands, and both methods, plus whatever code
/// positions the stream before decodeByte, have to change together.
/// </summary>
public class H2oCoderManager
{
    /// <summary>
    /// Value of the codec byte that encodeByte writes only after the body was encoded without an
    /// exception, and the only value for which decodeByte hands the body to H2oDecoder. Any other
    /// value, including the 0 written when encoding failed, makes decodeByte return null.
    /// </summary>
    public const byte CODEC_TYPE_H2O = 0x02;

    /// <summary>
    /// First field of every frame encodeByte builds. As a short, BitConverter.GetBytes gives
    /// exactly two bytes, which matches the count of 2 passed to Write. After byteRevers on a
    /// little-endian host, 0x7F is written first and 0xFF second. decodeByte never reads this
    /// field.
    /// </summary>
    private const short START_FLAG = (short)0x7FFF;

    /// <summary>
    /// The class holds no fields besides constants, and every method is static, so an instance
    /// carries nothing and this constructor does nothing beyond allocation.
    /// </summary>
    public H2oCoderManager()
    {
    }

    /// <summary>
    /// 解码
    /// </summary>
    public static object decodeByte(MemoryStream stream)
    {
        // ReadByte returns the next byte as 0–255, or -1 when the stream is already at its end.
        // Either value is simply compared with CODEC_TYPE_H2O below. The byte read is whatever
        // sits at the current position. For a whole frame from encodeByte, the start flag, length,
        // module ID, message type and encoding byte must already have been passed over for this to
        // be the codec byte.
        int codeType = stream.ReadByte();//02为h2o

        // Everything after the codec byte is taken as the body. Example: a 10-byte stream at
        // position 0 yields codeType from byte 0 and contentLength 10 - 1 = 9. An empty stream
        // yields -1 and a length of 0, so an empty array is read and the method returns null.
        int contentLength = (int)(stream.Length - stream.Position);
        byte[] bodyByte = new byte[contentLength];
        // MemoryStream.Read copies the smaller of the requested count and the remaining bytes. The
        // count here equals the remaining length, so the whole body is copied and the stream is
        // left at its end, whether or not the codec check below passes.
        stream.Read(bodyByte, 0, bodyByte.Length);
        // The result stays null in two cases: a codec byte other than CODEC_TYPE_H2O, or an
        // exception from the decoder. Callers can't tell these apart from the return value alone.
        object obj = null;
        try
        {
            // Only the H2O codec is handled. For any other byte, the body has already been
            // consumed from the stream but is discarded without being decoded.
            if (codeType == CODEC_TYPE_H2O)
            {
                // The decoder receives only the body bytes. The codec byte was consumed by
                // ReadByte above, and no header field is passed along with the body.
                obj = H2oDecoder.decode(bodyByte);
            }
        }
        catch (Exception e)
        {
            // A decoder exception is logged with its full text through Debuger.LogError and not
            // rethrown. obj keeps null because the assignment never completed. Exceptions from
            // ReadByte or Read above lie outside this try and still reach the caller.
            Debuger.LogError("Decode Error : " + e.ToString());
        }
        // The result is typed only as object, so a caller has to cast it to the message type it
        // expects and be ready for null.
        return obj;
    }

    //编码
    public static MemoryStream encodeByte(object obj, int messageType, string moduleID)
    {
        // These defaults are used if encoding the body throws: an empty body and codec byte 0. The
        // frame is still built from them. A failed encode therefore returns a frame with an empty
        // body and codec byte 0, and decodeByte returns null for such a frame.
        byte[] bodyByte = new byte[0];
        byte codeType = 0;
        // The module ID is encoded outside the try block, so an exception here propagates to the
        // caller and no stream is returned. Its bytes are written as the encoder returns them,
        // with no extra length field added by this method. Its size is counted only inside the
        // overall length.
        byte[] moduleIDbyte = H2oEncoder.encodeToBytes(moduleID);
        try
        {
            bodyByte = H2oEncoder.encodeToBytes(obj);//将body根据目前的编码赋值给字节
            // codeType is set only after encodeToBytes returns, so it becomes CODEC_TYPE_H2O
            // exactly when bodyByte holds the encoded body.
            codeType = CODEC_TYPE_H2O;
        }
        catch (Exception e)
        {
            // The failure is logged with Debuger.Log, not LogError as in decodeByte, and execution
            // continues with the empty body and codec byte 0.
            Debuger.Log(e.ToString());
        }
        // The length field counts every byte after itself: the module ID bytes, plus 6 (4 for the
        // message type and 1 each for the encoding and codec bytes), plus the body. The start flag
        // and the length field are excluded. Example: a 5-byte module ID and a 20-byte body give 5
        // + 20 + 6 = 31, and the whole stream is 2 + 4 + 31 = 37 bytes.
        var buff = new MemoryStream();
        //报头开始符
        buff.Write(byteRevers(BitConverter.GetBytes(START_FLAG)), 0, 2);
        //整包长度--先计算长度
        buff.Write(byteRevers(BitConverter.GetBytes(moduleIDbyte.Length + bodyByte.Length + 6)), 0, 4);
        //模块ID
        buff.Write(moduleIDbyte, 0, moduleIDbyte.Length);
        //消息类型
        buff.Write(byteRevers(BitConverter.GetBytes(messageType)), 0, 4);
        //编码方式
        buff.WriteByte(0x00);
        //解码方式
        buff.WriteByte(codeType);
        //写入消息体
        buff.Write(bodyByte, 0, bodyByte.Length);
        // Every Write above advanced Position, so the stream comes back positioned at its end. A
        // reader must set Position to 0 or call ToArray. The encoding byte is always 0x00 here,
        // while the codec byte is either 0 or CODEC_TYPE_H2O.
        return buff;
    }

    /// <summary>
    /// Reverses the array in place and returns that same array, not a copy. The flip is
    /// unconditional. On a little-endian host it turns BitConverter output into
    /// most-significant-byte-first order: messageType 258 comes out of GetBytes as 02 01 00 00 and
    /// is written as 00 00 01 02.
    /// </summary>
    private static byte[] byteRevers(byte[] temp)
    {
        Array.Reverse(temp);
        return temp;
    }

    /// <summary>
    /// Takes the number first, as the list below is written, and passes the pair to
    /// CodedInfo.registClass, which takes the type first. It shares its name with the public
    /// parameterless registerH2oClass. The overloads differ only in parameters, so a call with
    /// (int, Type) reaches this one.
    /// </summary>
    private static void registerH2oClass(int num, Type clz)
    {
        CodedInfo.registClass(clz, num);
    }

    /// <summary>
    /// 客户端需要的H2O类
    /// </summary>
    private static void registerH2oClientClass()
    {
        // Each line pairs one number with one type through the wrapper above, and number 1 starts
        // the list. The list is sorted neither by number nor by type. Before adding an entry,
        // search the whole method for both the number and the type.
        registerH2oClass(1, typeof(GUID));
        // Numbers jump freely here: 1, 50, 53, then 101. Gaps such as 54–100 are not assigned
        // anywhere in this method.
        registerH2oClass(50, typeof(MoudleProcessErrorResponse));
        registerH2oClass(53, typeof(SUpdateCommonSettingsMessage));
        registerH2oClass(101, typeof(CAccountCharacterCreateRequest));
        registerH2oClass(104, typeof(CAccountCharacterLoginRequest));
        registerH2oClass(105, typeof(CAccountLoginRequest));
        registerH2oClass(107, typeof(SAccountCharacterListResponse));
        registerH2oClass(108, typeof(SAccountCharacterLoginResponse));
        registerH2oClass(112, typeof(SAccountLoginTokenInfo));
        registerH2oClass(113, typeof(CharacterSampleInfo));
        registerH2oClass(114, typeof(CUpdateLastLockPlayerAndDeviceTokenRequest));
        registerH2oClass(115, typeof(SUpdateLastLockPlayerAndDeviceTokenResponse));
        registerH2oClass(116, typeof(SAccountMessageData));
        // The 200s run reaches 263, but 259–261 are registered much further down, after the
        // 3100–3108 entries. Scanning this run alone misses them when looking for a free number.
        registerH2oClass(200, typeof(CPlayerLoginZoneRequest));
        registerH2oClass(201, typeof(SPlayerLoginZoneResult));
        registerH2oClass(202, typeof(SSimplePlayer));
        registerH2oClass(203, typeof(CPlayerSwitchZoneRequest));
        registerH2oClass(204, typeof(SPlayerSwitchZoneResponse));
        registerH2oClass(205, typeof(SLobbyHallListResponse));
        registerH2oClass(206, typeof(SHallTypeData));
        registerH2oClass(207, typeof(SUpdatePlayerAttribute));
        registerH2oClass(208, typeof(UpdateAttribute));
        registerH2oClass(210, typeof(SendGiftRequest));
        registerH2oClass(211, typeof(SendGiftResponse));
        registerH2oClass(212, typeof(SendGiftNotifyMessage));
        registerH2oClass(213, typeof(SendGiftAllNotifyResponse));
        registerH2oClass(214, typeof(NotifyData));
        registerH2oClass(215, typeof(SimpleKeepData));
        registerH2oClass(216, typeof(CRefreshImmedicateAuthDataRequest));
        registerH2oClass(217, typeof(CRefreshImmedicateAuthDataResponse));
        registerH2oClass(218, typeof(SForgottenPasswordNetsletterResponse));
        registerH2oClass(220, typeof(SUpdatePlayerItem));
        registerH2oClass(221, typeof(UpdateItem));
        registerH2oClass(222, typeof(CUseItemRequest));
        registerH2oClass(223, typeof(SUseSilentCardNotify));
        registerH2oClass(224, typeof(CUseBroadcastCardRequest));
        registerH2oClass(225, typeof(SBroadcastMessage));
        registerH2oClass(226, typeof(SUseAnimationCardNotify));
        registerH2oClass(227, typeof(SReceiveItemFromBonusPack));
        registerH2oClass(228, typeof(CoinInfo));
        registerH2oClass(229, typeof(ItemInfo));
        registerH2oClass(230, typeof(SpinRollItemDataResponse));
        registerH2oClass(231, typeof(ItemSimpleData));
        registerH2oClass(233, typeof(SZoneGetItemListResult));
        registerH2oClass(234, typeof(SSimpleItem));
        registerH2oClass(235, typeof(SItemRefineResult));
        registerH2oClass(236, typeof(SGetAccountItemListResponse));
        registerH2oClass(237, typeof(SGetItemFromAccountItemListResponse));
        registerH2oClass(240, typeof(BankRequest));
        registerH2oClass(241, typeof(BankResponse));
        registerH2oClass(242, typeof(SRebateCoinDataMessage));
        registerH2oClass(243, typeof(SRebateData));
        registerH2oClass(244, typeof(SGetRebateCoinResponse));
        registerH2oClass(245, typeof(SBankPageResponse));
        registerH2oClass(246, typeof(SRechargePageResponse));
        registerH2oClass(247, typeof(CCashGoldTransactionDetailsRequest));
        registerH2oClass(248, typeof(SCashGoldTransactionDetailsResponse));
        registerH2oClass(249, typeof(SSimpleCashLog));
        registerH2oClass(251, typeof(BankBuyFeeRequest));
        registerH2oClass(252, typeof(BankBuyFeeResponse));
        registerH2oClass(253, typeof(CChangeForgottenPasswordRequest));
        registerH2oClass(254, typeof(CFacePhotoAccessKeyRequest));
        registerH2oClass(255, typeof(SFacePhotoAccessKeyResponse));
        registerH2oClass(256, typeof(CFacePhotoChangeRequest));
        registerH2oClass(257, typeof(SFacePhotoChangeResponse));
        // 263 follows 257 directly. 258 and 262 are not registered in this method, and 259–261
        // appear later, so this run is not the only place holding 200s numbers.
        registerH2oClass(263,typeof(SExchangeCoinActivity));
        // The 300–345 run is ascending but has gaps at 312–315, 319–322, 329–330 and 335. A gap is
        // free only if the split-off entries elsewhere in the method don't use it either.
        registerH2oClass(300, typeof(SJackpotNotify));
        registerH2oClass(301, typeof(CharacterInfoResponse));
        registerH2oClass(302, typeof(GameLogInfo));
        registerH2oClass(303, typeof(CharacterInfoRequest));
        registerH2oClass(304, typeof(ItemField));
        registerH2oClass(305, typeof(SGameJackPotBrocastResponse));
        registerH2oClass(306, typeof(GameJackPotMoney));
        registerH2oClass(307, typeof(CGetDownLineListRequest));
        registerH2oClass(308, typeof(SGetDownLineListResponse));
        registerH2oClass(309, typeof(DownLineInfo));
        registerH2oClass(310, typeof(SGetCommissionDetailResponse));
        registerH2oClass(311, typeof(ComSumInfo));
        registerH2oClass(316, typeof(SPlayerCheckOfflineKeepDataResponse));
        registerH2oClass(317, typeof(CPlayerModifyOfflineKeepDataRequest));
        registerH2oClass(318, typeof(SPlayerModifyOfflineKeepDataResponse));
        registerH2oClass(323, typeof(ContinuiusRewardInfo));
        registerH2oClass(324, typeof(CLobbyHallMachinedataRequest));
        registerH2oClass(325, typeof(BulletinListInfo));
        registerH2oClass(326, typeof(BulletinTitleInfo));
        registerH2oClass(327, typeof(BulletinInfo));
        registerH2oClass(328, typeof(SGetInviteCodeResponse));
        registerH2oClass(331, typeof(CBankBookDetailsRequest));
        registerH2oClass(332, typeof(SBankBookDetailsResponse));
        registerH2oClass(333, typeof(SSimpleBankLog));
        registerH2oClass(334, typeof(InviteCodeData));
        registerH2oClass(336, typeof(SOPIDResponse));
        registerH2oClass(337, typeof(CModifySubDistributorCommSetting));
        registerH2oClass(338, typeof(SModifySubDistributorCommSettingResponse));
        registerH2oClass(339, typeof(CGetSubDistributorsInfoRequest));
        registerH2oClass(340, typeof(SGetSubDistributorsInfoResponse));
        registerH2oClass(341, typeof(SubDistributorInfo));
        registerH2oClass(342, typeof(CGetDownlineCommInfoRequest));
        registerH2oClass(343, typeof(SGetDownlineCommInfoResponse));
        registerH2oClass(344, typeof(DownlineCommInfo));
        registerH2oClass(345, typeof(SDistributorSettingNotfiy));
        // 451–458 skip 453 and 457, and 501 is the only entry in the 500s.
        registerH2oClass(451, typeof(CBonusPackOpenRequest));
        registerH2oClass(452, typeof(SBonusPackOpenResponse));
        registerH2oClass(454, typeof(SBroadCastGetItems));
        registerH2oClass(455, typeof(CUseChangeNameCardRequest));
        registerH2oClass(456, typeof(SUseChangeNameCardResponse));
        registerH2oClass(458, typeof(SBatchChangeGoldCoinCardResponse));
        registerH2oClass(501, typeof(GameKeepSeatData));
        // From here to the 1500s, 1000–1001, 1100–1107, 1203–1204, 1301–1317 and 1400–1403 are
        // each complete runs. 1501–1510 skips 1506–1509.
        registerH2oClass(1000, typeof(MarqueeTextContainer));
        registerH2oClass(1001, typeof(SBroadcastMarqeeContainers));
        registerH2oClass(1100, typeof(GameActivitySettings));
        registerH2oClass(1101, typeof(CGetItemTypeGameRecordRequest));
        registerH2oClass(1102, typeof(ItemTypeGameLogInfo));
        registerH2oClass(1103, typeof(SGetItemTypeGameRecordResponse));
        registerH2oClass(1104, typeof(DailyLoginSendResponse));
        registerH2oClass(1105, typeof(CGetTerminatedAccountListRequest));
        registerH2oClass(1106, typeof(SGetTerminatedAccountListResponse));
        registerH2oClass(1107, typeof(TerminatedAccountData));
        registerH2oClass(1203, typeof(CRewardDailyRouletteRequest));
        registerH2oClass(1204, typeof(SRewardDailyRouletteResponse));
        registerH2oClass(1301, typeof(CardNumberSetting));
        registerH2oClass(1302, typeof(CardNumberInfoResponse));
        registerH2oClass(1303, typeof(SDailyLotteryDataResponse));
        registerH2oClass(1304, typeof(LotteryBasicMessage));
        registerH2oClass(1305, typeof(LotteryAddMessage));
        registerH2oClass(1306, typeof(SLotteryPlayerDetailsResponse));
        registerH2oClass(1307, typeof(SLotteryActivityConsumptionResponse));
        registerH2oClass(1308, typeof(LotteryAwardContent));
        registerH2oClass(1309, typeof(SendLuckyLotteryNotifyMessage));
        registerH2oClass(1310, typeof(LotteryActivityLuckyListMessage));
        registerH2oClass(1311, typeof(SCurrentLotteryActivityDataResponse));
        registerH2oClass(1312, typeof(LotteryItemContent));
        registerH2oClass(1313, typeof(LotteryComsuptionMessage));
        registerH2oClass(1314, typeof(LotteryToGoldRequest));
        registerH2oClass(1315, typeof(LotteryToGoldReponse));
        registerH2oClass(1316, typeof(LotteryLuckyBoxContent));
        registerH2oClass(1317, typeof(SLotteryBoxDataResponse));
        registerH2oClass(1400, typeof(SPurchaseDataListResult));
        registerH2oClass(1401, typeof(PurchaseItemInfo));
        registerH2oClass(1402, typeof(SPurchaseDataListResult_IOS));
        registerH2oClass(1403, typeof(PurchaseItemInfoIOS));
        registerH2oClass(1501, typeof(RankingRequest));
        registerH2oClass(1502, typeof(RankingResponse));
        registerH2oClass(1503, typeof(RankData));
        registerH2oClass(1504, typeof(RankTableInfo));
        registerH2oClass(1505, typeof(RankTableData));
        registerH2oClass(1510, typeof(RankBestData));
        // The 1601–1654 block skips 1620 and 1630–1649, and its registration order matches
        // ascending number.
        registerH2oClass(1601, typeof(ChatMessage));
        registerH2oClass(1602, typeof(ChatChannelInfoResponse));
        registerH2oClass(1603, typeof(ChatPlayerListResponse));
        registerH2oClass(1604, typeof(ChannelInfo));
        registerH2oClass(1605, typeof(PlayerChatData));
        registerH2oClass(1606, typeof(SocialMessage));
        registerH2oClass(1607, typeof(SocialDataListResponse));
        registerH2oClass(1608, typeof(PlayerSocialData));
        registerH2oClass(1609, typeof(ChatChannelDataMessage));
        registerH2oClass(1610, typeof(ChatSearchRequest));
        registerH2oClass(1611, typeof(ChatSearchResponse));
        registerH2oClass(1612, typeof(PlayerGroupResponse));
        registerH2oClass(1613, typeof(GroupMessage));
        registerH2oClass(1614, typeof(ChatMessageResponse));
        registerH2oClass(1615, typeof(ChatStatusNotify));
        registerH2oClass(1616, typeof(ChatStatusListNotify));
        registerH2oClass(1617, typeof(ChatOfflineMessage));
        registerH2oClass(1618, typeof(PlayerChatOfflineListResponse));
        registerH2oClass(1619, typeof(ChatOfflineInfo));
        registerH2oClass(1621, typeof(ChatInviteInfoResponse));
        registerH2oClass(1622, typeof(ChatInviteInfo));
        registerH2oClass(1623, typeof(ChannelStatusMessage));
        registerH2oClass(1624, typeof(ChatReadTimeInfo));
        registerH2oClass(1625, typeof(SearchPlayerListResponse));
        registerH2oClass(1626, typeof(CustomerSerivceOfflineMessage));
        registerH2oClass(1627, typeof(CGetPublicLatestMessagesRequest));
        registerH2oClass(1628, typeof(SGetPublicLatestMessagesResponse));
        registerH2oClass(1629, typeof(ChannelAnnouncementInfo));
        registerH2oClass(1650, typeof(ChatServiceRequest));
        registerH2oClass(1651, typeof(ChatServiceResponse));
        registerH2oClass(1652, typeof(CChatPushRequest));
        registerH2oClass(1653, typeof(SChatPushResponse));
        registerH2oClass(1654, typeof(SPrivateChatPushStatusResponse));
        // 1700 and 1701 are the only 1700s entries.
        registerH2oClass(1700, typeof(OfflineSpinResultData));
        registerH2oClass(1701, typeof(SOfflineSpinResultGetResult));
        // The 1800s run has gaps at 1804, 1811, 1813, 1816, 1818, 1821 and 1858, then jumps from
        // 1822 to 1850.
        registerH2oClass(1800, typeof(CDMHalloweenHallMachineDataRequest));
        registerH2oClass(1801, typeof(CDMHalloweenDoSeatRequest));
        registerH2oClass(1802, typeof(CSlot3X3HalloweenCurrentDataRequest));
        registerH2oClass(1803, typeof(CSlot3X3HalloweenLeaveSeatRequest));
        registerH2oClass(1805, typeof(CSlot3X3HalloweenSeatVerifyRequest));
        registerH2oClass(1806, typeof(CSlot3X3HalloweenSpinRequest));
        registerH2oClass(1807, typeof(SDMHalloweenHallMachineDataResponse));
        registerH2oClass(1808, typeof(SDMHalloweenDoSeatResponse));
        registerH2oClass(1809, typeof(SDMHalloweenSeatCurrentDataResponse));
        registerH2oClass(1810, typeof(SDMHalloweenSeatStatChangeResponse));
        registerH2oClass(1812, typeof(SSlot3X3HalloweenLeaveSeatResponse));
        registerH2oClass(1814, typeof(SSlot3X3HalloweenSeatVerifyResponse));
        registerH2oClass(1815, typeof(SSlot3X3HalloweenSpinResponse));
        registerH2oClass(1817, typeof(SDMHalloweenLightStatResponse));
        registerH2oClass(1819, typeof(SSlot3X3HalloweenHistoryRecordResponse));
        registerH2oClass(1820, typeof(CSlot3X3HalloweenHistoryRecrodRequest));
        registerH2oClass(1822, typeof(SDMSimpleHistoryDataResponse));
        registerH2oClass(1850, typeof(Slot3X3HalloweenBingoData));
        registerH2oClass(1851, typeof(Slot3X3HalloweenBingoLineData));
        registerH2oClass(1852, typeof(Slot3X3HalloweenJPData));
        registerH2oClass(1853, typeof(Slot3X3HalloweenLightStat));
        registerH2oClass(1854, typeof(Slot3X3HalloweenSeatData));
        registerH2oClass(1855, typeof(Slot3X3HalloweenMachineOption));
        registerH2oClass(1856, typeof(Slot3X3HalloweenOverAllData));
        registerH2oClass(1857, typeof(Slot3X3HalloweenBrocastJPData));
        // 1875 is registered before 1859 and 1860, so the tail of this run is not in numeric
        // order. Reading neighbouring lines is not enough to tell which numbers are taken.
        registerH2oClass(1875, typeof(HalloweenDayHistory));
        registerH2oClass(1859, typeof(Slot3X3HalloweenSimpleHistoryData));
        registerH2oClass(1860, typeof(Slot3X3HalloweenDMHistoryData));
        // 1900–1929 is ascending, with gaps at 1908–1911, 1919–1920 and 1927–1928.
        registerH2oClass(1900, typeof(SSgjsSpinResult));
        registerH2oClass(1901, typeof(GotScorePayLineInfo));
        registerH2oClass(1902, typeof(SSgjsStampSelectStampResult));
        registerH2oClass(1903, typeof(SSgjsBallSelectResult));
        registerH2oClass(1904, typeof(SSgjsFlagSelectResult));
        registerH2oClass(1905, typeof(SSGJSSeatInfo));
        registerH2oClass(1906, typeof(CSgjsDmEnterSeatRequest));
        registerH2oClass(1907, typeof(SSgjsDmEnterSeatResult));
        registerH2oClass(1912, typeof(CSgjsSpinRequest));
        registerH2oClass(1913, typeof(CSgjsGameSeatVerifyRequest));
        registerH2oClass(1914, typeof(SSgjsGameSeatVerifyResult));
        registerH2oClass(1915, typeof(CSgjsGameLeaveSeatRequest));
        registerH2oClass(1916, typeof(SSgjsGameLeaveSeatResult));
        registerH2oClass(1917, typeof(SGJSSeatInfoUpdate));
        registerH2oClass(1918, typeof(SSgjsDmHallMachineDataResult));
        registerH2oClass(1921, typeof(CSgjsGameHistoryRecordRequest));
        registerH2oClass(1922, typeof(SSgjsGameHistoryRecordResult));
        registerH2oClass(1923, typeof(SgjsStasticPerDay));
        registerH2oClass(1924, typeof(SGJSOfflineSpinOption));
        registerH2oClass(1925, typeof(SGJSUpdateSeatHistoryToClient));
        registerH2oClass(1926, typeof(SSGJSSeatHistoryUpdate));
        registerH2oClass(1929, typeof(SSgjsDmSeatStatusUpdate));
        registerH2oClass(2007, typeof(ForciblyBulletinInfo));
        registerH2oClass(2008, typeof(ForciblyBulletinContainer));
        // The 2100s are listed in no numeric order: 2125, 2126 and 2129 come first, and 2102
        // appears near the end. 2136 is registered far below, among the 8000s. Check 2102–2136
        // against the whole method before reusing a number in that range.
        registerH2oClass(2125, typeof(SFruitHistoryDataRequest));
        registerH2oClass(2126, typeof(SFruitHistoryDataResponse));
        registerH2oClass(2129, typeof(FruitHistoryRecorder));
        registerH2oClass(2103, typeof(CFruitSpinRequest));
        registerH2oClass(2111, typeof(SFruitSpinResponse));
        registerH2oClass(2119, typeof(FruitOption));
        registerH2oClass(2114, typeof(FruitSpinScoreData));
        registerH2oClass(2115, typeof(FruitFreeSpinResult));
        registerH2oClass(2113, typeof(FruitFeverGameList));
        registerH2oClass(2116, typeof(FruitGranuleInfo));
        registerH2oClass(2117, typeof(FruitLineInfo));
        registerH2oClass(2112, typeof(FruiltFullInfo));
        registerH2oClass(2118, typeof(FruitMinJPInfo));
        registerH2oClass(2104, typeof(SDMFruitHallMachineListResponse));
        registerH2oClass(2130, typeof(CDMFruitDoSeatRequest));
        registerH2oClass(2105, typeof(SDMFruitDoSeatResponse));
        registerH2oClass(2102, typeof(CFruitSeatVerifyRequest));
        registerH2oClass(2123, typeof(SFruitDoSeatVerifyResponse));
        registerH2oClass(2120, typeof(FruitSeatInfo));
        registerH2oClass(2121, typeof(FruitSampleHistory));
        registerH2oClass(2122, typeof(SimpleHistoryData));
        registerH2oClass(2131, typeof(CFruitLeaveRequest));
        registerH2oClass(2108, typeof(SDMFruitSeatStatUpdateResponse));
        registerH2oClass(2110, typeof(SFruitLeaveResponse));
        // In the 2200 block, 2250–2254 come before 2217–2222, and 2215, 2216 and 2221 are absent.
        registerH2oClass(2200, typeof(BacrBetInfo));
        registerH2oClass(2201, typeof(BacrGameResult));
        registerH2oClass(2202, typeof(BacrCard));
        registerH2oClass(2203, typeof(SBacrInitData));
        registerH2oClass(2204, typeof(SBacrDiscardStart));
        registerH2oClass(2205, typeof(SBacrPlayerBetStart));
        registerH2oClass(2206, typeof(CBacrPlayerBetRequest));
        registerH2oClass(2207, typeof(SBacrPlayerBetResult));
        registerH2oClass(2208, typeof(SBacrBroadcastPlayerBetInfo));
        registerH2oClass(2209, typeof(SBacrDealtStart));
        registerH2oClass(2210, typeof(SBacrOpenCardStart));
        registerH2oClass(2211, typeof(SBacrHitsStart));
        registerH2oClass(2212, typeof(SBacrCalculateScoreStart));
        registerH2oClass(2213, typeof(BacrStepStartMsgBase));
        registerH2oClass(2214, typeof(SBacrShuffleStart));
        registerH2oClass(2250, typeof(SBacrDoSeatResponse));
        registerH2oClass(2251, typeof(SBacrDoSeatVerify));
        registerH2oClass(2252, typeof(SBacrTableUpdateResponse));
        registerH2oClass(2253, typeof(SBarcHallListResponse));
        registerH2oClass(2254, typeof(BacrTableOption));
        registerH2oClass(2217, typeof(SBacrDoormanTableGameResultUpdate));
        registerH2oClass(2218, typeof(SBacrWaitToStart));
        registerH2oClass(2219, typeof(SBacrIdleStart));
        registerH2oClass(2220, typeof(SBacrActivityCombosData));
        registerH2oClass(2222, typeof(BacrTableSettingInfo));
        // 2011 is registered after the 2200 block, though 2007 and 2008 sit earlier. Searching by
        // number is the only dependable way to find an entry.
        registerH2oClass(2011, typeof(SGmtoolServerShutdownCountdownNotifyToClient));
        // 3000 stands alone, and the 3100–3108 run that follows has no gaps.
        registerH2oClass(3000, typeof(SAccountCashBonusMessage));
        registerH2oClass(3100, typeof(CApplyIAPOrderIDRequest));
        registerH2oClass(3101, typeof(CApplyIAPVerifyRequest));
        registerH2oClass(3102, typeof(SApplyIAPOrderIDResponse));
        registerH2oClass(3103, typeof(SApplyIAPVerifyResponse));
        registerH2oClass(3104, typeof(CAppleIapVerifyRequest));
        registerH2oClass(3105, typeof(SAppleIapVerifyRsponse));
        registerH2oClass(3106, typeof(CAppleIapAskCashRequest));
        registerH2oClass(3107, typeof(SAppleIapAskCashResponse));
        registerH2oClass(3108, typeof(SIapAskCashResponse));
        // 259, 260 and 261 belong numerically with the 200s run near the top, next to 257 and 263,
        // yet they are registered here. Include these lines when choosing a number in the 200s.
        registerH2oClass(259, typeof(SDepositExchangeBonusResponse));
        registerH2oClass(260, typeof(SDepositExchangeProduct));
        registerH2oClass(261, typeof(SDepositExchangeBonus));
        registerH2oClass(4000, typeof(DailyExchangeRequest));
        registerH2oClass(4001, typeof(DailyExchangeResponse));
        registerH2oClass(4002, typeof(DailyExchange));
        // 5001 is the only 5000s entry, and 6000–6011 that follows is complete.
        registerH2oClass(5001, typeof(SRedPointUpdateMessage));
        registerH2oClass(6000, typeof(HonboBuildRequest));
        registerH2oClass(6001, typeof(HonboBuildResponse));
        registerH2oClass(6002, typeof(HonboOfficialDrawRequest));
        registerH2oClass(6003, typeof(HonboOfficialDrawResponse));
        registerH2oClass(6004, typeof(HonboOfficialBulletResponse));
        registerH2oClass(6005, typeof(HonboOfficialActiveBrocastResponse));
        registerH2oClass(6006, typeof(HonboCustomLuckyDrawRequest));
        registerH2oClass(6007, typeof(HonboCustomLuckyDrawResponse));
        registerH2oClass(6008, typeof(OfficialDrawData));
        registerH2oClass(6009, typeof(HonboCustomHonboByGroupidRequest));
        registerH2oClass(6010, typeof(HonboCustomHonboByGroupidResponse));
        registerH2oClass(6011, typeof(CustomSimpleData));
        // The 8000–8054 run has gaps at 8005–8007, 8021, 8040, 8048–8049 and 8051. From 8008 on,
        // types named …Request and …Response mostly sit on consecutive numbers, for example
        // 8012/8013 and 8014/8015.
        registerH2oClass(8000, typeof(CMGDHHallMachineDataRequest));
        registerH2oClass(8001, typeof(SMGDHHallMachineDataResponse));
        registerH2oClass(8002, typeof(MGDHSeatData));
        registerH2oClass(8003, typeof(CMGDHDoSeatRequest));
        registerH2oClass(8004, typeof(SMGDHDoSeatResponse));
        registerH2oClass(8008, typeof(CMGDHGameSeatVerifyRequest));
        registerH2oClass(8009, typeof(SMGDHGameSeatVerifyResponse));
        registerH2oClass(8010, typeof(CMGDHGameLeaveSeatRequest));
        registerH2oClass(8011, typeof(SMGDHGameLeaveSeatResponse));
        registerH2oClass(8012, typeof(CMGDHGameStartRequest));
        registerH2oClass(8013, typeof(SMGDHGameStartResponse));
        registerH2oClass(8014, typeof(CMGDHGameChangePaiRequest));
        registerH2oClass(8015, typeof(SMGDHGameChangePaiResponse));
        registerH2oClass(8016, typeof(SMGDHGameMoPaiResponse));
        registerH2oClass(8017, typeof(CMGDHGameChiBonGunRequest));
        registerH2oClass(8018, typeof(SMGDHGameChiBonGunResponse));
        registerH2oClass(8019, typeof(CMGDHGameTingPaiResquest));
        registerH2oClass(8020, typeof(SMGDHGameTingPaiResponse));
        registerH2oClass(8022, typeof(CMGDHGameHuPaiRequest));
        registerH2oClass(8023, typeof(SMGDHGameHuPaiResponse));
        registerH2oClass(8024, typeof(CMGDHGameHaiDiLaoYueResquest));
        registerH2oClass(8025, typeof(SMGDHGameHaiDiLaoYueResponse));
        registerH2oClass(8026, typeof(CMGDHGamePKRequest));
        registerH2oClass(8027, typeof(SMGDHGamePKResponse));
        registerH2oClass(8028, typeof(CMGDHGameDropPaiRequest));
        registerH2oClass(8029, typeof(SMGDHGameDropPaiResponse));
        registerH2oClass(8030, typeof(CMGDHGameFinishRequest));
        registerH2oClass(8031, typeof(SMGDHGameFinishResponse));
        registerH2oClass(8032, typeof(CMGDHAutoPlayRequest));
        registerH2oClass(8033, typeof(SMGCHAutoPlayResponse));
        registerH2oClass(8034, typeof(CMGDHGameDondenResquest));
        registerH2oClass(8035, typeof(SMGDHGameDondenResponse));
        registerH2oClass(8036, typeof(CMGDHGameTwistPaiRequest));
        registerH2oClass(8037, typeof(SMGDHGameTwistResponse));
        registerH2oClass(8038, typeof(CMGDHGameDrawRequest));
        registerH2oClass(8039, typeof(SMGDHGameDrawResponse));
        registerH2oClass(8041, typeof(CMGDHGameHistoryRecordRequest));
        registerH2oClass(8042, typeof(SMGDHGameHistoryResponse));
        registerH2oClass(8043, typeof(MGDHHistoryEveryDay));
        registerH2oClass(8044, typeof(MGDHHistoryPK));
        registerH2oClass(8045, typeof(CMGDHGameRollbackRequest));
        registerH2oClass(8046, typeof(SMGDHGameRollBackResponse));
        registerH2oClass(8047, typeof(MGDHGameRollBackData));
        registerH2oClass(8050, typeof(SMGDHDoorManSeatStatChangeResponse));
        registerH2oClass(8052, typeof(MGDHSimpleHistoryData));
        registerH2oClass(8053, typeof(MGDHDMSimpleHistoryData));
        registerH2oClass(8054, typeof(SMGDHDMSimpleHistoryDataResponse));
        // 2136 belongs numerically with the 2102–2131 entries far above. Both places have to be
        // checked when numbering a new entry in the 2100s.
        registerH2oClass(2136,typeof(SFruitAsyncSimpeHistoryResponse));
        // 9908 stands alone. 12000–12007 and 13000–13005 follow, with gaps at 12002–12004 and
        // 13001–13002.
        registerH2oClass(9908, typeof(SessionCloseNotify));
        registerH2oClass(12000, typeof(SlotBasicDMMessageRequest));
        registerH2oClass(12001, typeof(SlotBasicGameMessageRequest));
        registerH2oClass(12005, typeof(CSlotCommonDmSetRecvSeatUpdatePageRequest));
        registerH2oClass(12006, typeof(CSlotCommonUseGameCardRequest));
        registerH2oClass(12007, typeof(SSlotCommonUseGameCardResponse));
        registerH2oClass(13000, typeof(CGetGameJackPotMoney));
        registerH2oClass(13003, typeof(JackPotMoneyData));
        registerH2oClass(13004, typeof(SGetGameJackpotMoneyResponse));
        registerH2oClass(13005, typeof(SGameBrocastJackpotMoneyResponse));
        // The 16000s are split across four places: these entries, 16001–16016 after the
        // 17011–17013 lines, 16015 alone after the 17000s, and 16022–16026 near the end of the
        // method.
        registerH2oClass(16011, typeof(SDMDoSeatRequest));
        registerH2oClass(16014, typeof(DMBasicTableUser));
        registerH2oClass(16020, typeof(SSlotDMMachineListResponse));
        registerH2oClass(16021, typeof(SGainRateData));
        // 17011–17013 come before the 16001–16008 entries, and the rest of the 17000s follow them.
        registerH2oClass(17011, typeof(SDMKOWCDoSeatResponse));
        registerH2oClass(17012, typeof(SDMKOWCHallMachineListResponse));
        registerH2oClass(17013, typeof(SDMKOWCSeatStatUpdateResponse));
        registerH2oClass(16001, typeof(SlotGameDoSeatVerifyRequest));
        registerH2oClass(16003, typeof(SlotGameDoSeatVerifyResponse));
        registerH2oClass(16005, typeof(SlotGameLeaveRequest));
        registerH2oClass(16006, typeof(SlotGameLeaveResponse));
        registerH2oClass(16016, typeof(Bouns));
        registerH2oClass(16007, typeof(DMBasicSeatInfo));
        registerH2oClass(16008, typeof(SlotHistoryBase));
        // From 19001 upward, most blocks repeat the same last three digits for similarly named
        // types; for instance 19014, 22014 and 23014 all go to types ending in SpinResponse. The
        // 17000s block does not follow this: its spin response is 17016, and 17014 is a history
        // response. Take numbers from each block's own lines, not from the pattern.
        registerH2oClass(17010, typeof(CKOWCHistoryDataRequest));
        registerH2oClass(17014, typeof(SKOWCHistoryDataResponse));
        registerH2oClass(17015, typeof(CKOWCSpinRequest));
        registerH2oClass(17016, typeof(SKOWCSpinResponse));
        registerH2oClass(17001, typeof(KOWCSeatInfo));
        registerH2oClass(17002, typeof(KOWCOption));
        registerH2oClass(17003, typeof(BingoJackPot));
        registerH2oClass(17004, typeof(BingoLine));
        registerH2oClass(17005, typeof(BingoScatter));
        registerH2oClass(17007, typeof(BingoWay));
        registerH2oClass(17009, typeof(KOWCDayHistory));
        registerH2oClass(17017, typeof(KOWCTwistResult));
        registerH2oClass(17018, typeof(KOWCWayResult));
        registerH2oClass(17022, typeof(KOWCBounsResult));
        registerH2oClass(17023, typeof(SKOWCAsyncSimpeHistoryResponse));
        registerH2oClass(16015, typeof(SlotOptionBase));
        // The 21000s are mostly unordered, and 21019 is placed after 21036. 21004, 21006, 21008,
        // 21016–21018 and 21021–21023 are absent.
        registerH2oClass(21001, typeof(ZCJBSeatInfo));
        registerH2oClass(21009, typeof(SDMZCJBDoSeatResponse));
        registerH2oClass(21010, typeof(SDMZCJBHallMachineListResponse));
        registerH2oClass(21011, typeof(SDMZCJBSeatStatUpdateResponse));
        registerH2oClass(21002, typeof(ZCJBOption));
        registerH2oClass(21003, typeof(ZCJBBingoJackPot));
        registerH2oClass(21005, typeof(ZCJBBingoWay));
        registerH2oClass(21007, typeof(ZCJBDayHistory));
        registerH2oClass(21012, typeof(SZCJBHistoryDataResponse));
        registerH2oClass(21013, typeof(CZCJBSpinRequest));
        registerH2oClass(21014, typeof(SZCJBSpinResponse));
        registerH2oClass(21015, typeof(ZCJBWayResult));
        registerH2oClass(21024, typeof(ZCJBBounsData));
        registerH2oClass(21036, typeof(ZCJBBounsWildMulData));
        registerH2oClass(21019, typeof(ZCJBBounsResult));
        registerH2oClass(21020, typeof(SZCJBAsyncSimpeHistoryResponse));
        // The 19000s come after the 21000s. The type ending in DoSeatVerifyResponse here is 19035,
        // while other blocks use 23038, 29023 or 33027 for types with that ending, so the last
        // three digits of that entry differ from block to block.
        registerH2oClass(19001, typeof(LNSNSeatInfo));
        registerH2oClass(19002, typeof(LNSNOption));
        registerH2oClass(19003, typeof(LNSNBingoJackPot));
        registerH2oClass(19004, typeof(LNSNBingoScoreInfo));
        registerH2oClass(19005, typeof(LNSNBingoWay));
        registerH2oClass(19007, typeof(LNSNDayHistory));
        registerH2oClass(19009, typeof(SDMLNSNDoSeatResponse));
        registerH2oClass(19010, typeof(SDMLNSNHallMachineListResponse));
        registerH2oClass(19011, typeof(SDMLNSNSeatStatUpdateResponse));
        registerH2oClass(19012, typeof(SLNSNHistoryDataResponse));
        registerH2oClass(19013, typeof(CLNSNSpinRequest));
        registerH2oClass(19014, typeof(SLNSNSpinResponse));
        registerH2oClass(19015, typeof(LNSNWayResult));
        registerH2oClass(19019, typeof(LNSNBounsResult));
        registerH2oClass(19020, typeof(SLNSNAsyncSimpeHistoryResponse));
        registerH2oClass(19023, typeof(LNSNDragonInfo));
        registerH2oClass(19024, typeof(LNSNBounsData));
        registerH2oClass(19035, typeof(SLNSNDoSeatVerifyResponse)); 
        // 20001 and 20002 are the only 20000s entries.
        registerH2oClass(20001, typeof(SServerAlertMessage));
        registerH2oClass(20002, typeof(SServerAlertInfo));
        // 22001–22024 is registered in ascending order, unlike the 23000s below.
        registerH2oClass(22001, typeof(YZWZSeatInfo));
        registerH2oClass(22002, typeof(YZWZOption));
        registerH2oClass(22003, typeof(YZWZBingoJackPot));
        registerH2oClass(22004, typeof(YZWZBingoScoreInfo));
        registerH2oClass(22005, typeof(YZWZBingoLine));
        registerH2oClass(22007, typeof(YZWZDayHistory));
        registerH2oClass(22008, typeof(CYZWZHistoryDataRequest));
        registerH2oClass(22009, typeof(SDMYZWZDoSeatResponse));
        registerH2oClass(22010, typeof(SDMYZWZHallMachineListResponse));
        registerH2oClass(22011, typeof(SDMYZWZSeatStatUpdateResponse));
        registerH2oClass(22012, typeof(SYZWZHistoryDataResponse));
        registerH2oClass(22013, typeof(CYZWZSpinRequest));
        registerH2oClass(22014, typeof(SYZWZSpinResponse));
        registerH2oClass(22015, typeof(YZWZLineResult));
        registerH2oClass(22019, typeof(YZWZBounsResult));
        registerH2oClass(22020, typeof(SYZWZAsyncSimpeHistoryResponse));
        registerH2oClass(22024, typeof(YZWZBounsData));
        // The 23000s are registered in scattered order. The block starts with 23021 and 23020,
        // most numbers fall between 23001 and 23024, and the higher ones run up to 23043.
        registerH2oClass(23021, typeof(SMAGICAsyncHistoryDataRequest));
        registerH2oClass(23020, typeof(SMAGICAsyncSimpeHistoryResponse));
        registerH2oClass(23001, typeof(MAGICSeatInfo));
        registerH2oClass(23009, typeof(SDMMAGICDoSeatResponse));
        registerH2oClass(23011, typeof(SDMMAGICSeatStatUpdateResponse));
        registerH2oClass(23010, typeof(SDMMAGICHallMachineListResponse));
        registerH2oClass(23012, typeof(SMAGICHistoryDataResponse));
        registerH2oClass(23007, typeof(MAGICDayHistory));
        registerH2oClass(23038, typeof(SMAGICDoSeatVerifyResponse));
        registerH2oClass(23013, typeof(CMAGICSpinRequest));
        registerH2oClass(23002, typeof(MAGICOption));
        registerH2oClass(23014, typeof(SMAGICSpinResponse));
        registerH2oClass(23015, typeof(MAGICLineResult));
        registerH2oClass(23005, typeof(MAGICBingoLine));
        registerH2oClass(23019, typeof(MAGICBounsResult));
        registerH2oClass(23037, typeof(MAGICBonusAData));
        registerH2oClass(23039, typeof(MAGICBonusBData));
        registerH2oClass(23024, typeof(MAGICBounsData));
        registerH2oClass(23003, typeof(MAGICBingoJackPot));
        registerH2oClass(23040, typeof(MAGICBonusCData));
        registerH2oClass(23041, typeof(MAGICBonusCResult));
        registerH2oClass(23042, typeof(MAGICBonusCFinalResult));
        registerH2oClass(23043, typeof(MAGICBonusDData));
        // 24001–24006 is complete and ascending.
        registerH2oClass(24001,typeof(SMonthDailyMissionDataMessage));
        registerH2oClass(24002,typeof(SimpleRewardData));
        registerH2oClass(24003,typeof(SimpleMissionData));
        registerH2oClass(24004,typeof(SUpdateDailyMissionProgressMessage));
        registerH2oClass(24005,typeof(CGetDailyMissionRewardMessage));
        registerH2oClass(24006,typeof(SGetDailyMissionRewardMessage));
        // In the 26000s, 26041 is registered after 26024 but before 26037–26040.
        registerH2oClass(26001,typeof(BALLSeatInfo));
        registerH2oClass(26002,typeof(BALLOption));
        registerH2oClass(26003,typeof(BALLBingoJackPot));
        registerH2oClass(26009,typeof(SDMBALLDoSeatResponse));
        registerH2oClass(26007,typeof(BALLDayHistory));
        registerH2oClass(26010, typeof(SDMBALLHallMachineListResponse));
        registerH2oClass(26011, typeof(SDMBALLSeatStatUpdateResponse));
        registerH2oClass(26012, typeof(SBALLHistoryDataResponse));
        registerH2oClass(26013, typeof(CBALLSpinRequest));
        registerH2oClass(26014, typeof(SBALLSpinResponse));
        registerH2oClass(26015, typeof(BALLWayResult));
        registerH2oClass(26019, typeof(BALLBounsResult));
        registerH2oClass(26020, typeof(SBALLAsyncSimpeHistoryResponse));
        registerH2oClass(26024, typeof(BALLBounsData));
        registerH2oClass(26041, typeof(BALLBingoWay));
        registerH2oClass(26037, typeof(BALLBombResult));
        registerH2oClass(26038, typeof(BALLFillSymbolDataData));
        registerH2oClass(26039, typeof(BALLBigWild));
        registerH2oClass(26040, typeof(BALLScatterResult));
        // The 27000s start at 27020 and jump around. 27040–27044 are interleaved with the lower
        // entries, and their name endings (ChooseBonusSymbolRequest/Response, BonusInfos,
        // FreeSpinRequest/Response) recur at 38040–38044.
        registerH2oClass(27020, typeof(SFARMAsyncSimpeHistoryResponse));
        registerH2oClass(27011, typeof(SDMFARMSeatStatUpdateResponse));
        registerH2oClass(27010, typeof(SDMFARMHallMachineListResponse));
        registerH2oClass(27001, typeof(FARMSeatInfo));
        registerH2oClass(27040, typeof(CFARMChooseBonusSymbolRequest));
        registerH2oClass(27041, typeof(SFARMChooseBonusSymbolResponse));
        registerH2oClass(27003, typeof(FARMBingoJackPot));
        registerH2oClass(27004, typeof(FARMBingoScoreInfo));
        registerH2oClass(27005, typeof(FARMBingoWay));
        registerH2oClass(27024, typeof(FARMBonusData));
        registerH2oClass(27019, typeof(FARMBonusResult));
        registerH2oClass(27015, typeof(FARMWayResult));
        registerH2oClass(27014, typeof(SFARMSpinResponse));
        registerH2oClass(27035, typeof(SFARMDoSeatVerifyResponse));
        registerH2oClass(27009, typeof(SDMFARMDoSeatResponse));
        registerH2oClass(27013, typeof(CFARMSpinRequest));
        registerH2oClass(27002, typeof(FARMOption));
        registerH2oClass(27042, typeof(FARMBonusInfos));
        registerH2oClass(27043, typeof(CFARMFreeSpinRequest));
        registerH2oClass(27044, typeof(SFARMFreeSpinResponse));
        registerH2oClass(27012, typeof(SFARMHistoryDataResponse));
        registerH2oClass(27007, typeof(FARMDayHistory));
        // 28001–28015 is ascending, with gaps at 28006–28008 and 28013.
        registerH2oClass(28001, typeof(SDMFNBODoSeatResponse));
        registerH2oClass(28002, typeof(SQuanotraHallListResponse));
        registerH2oClass(28003, typeof(QuanotraHallOption));
        registerH2oClass(28004, typeof(CQuanotraBuyVoucherRequest));
        registerH2oClass(28005, typeof(SQuanotraBuyVoucherResponse));
        registerH2oClass(28009, typeof(CQuanotraPlayerDrawRequest));
        registerH2oClass(28010, typeof(SQuanotraPlayerDrawResponse));
        registerH2oClass(28011, typeof(QuanotraDrawResult));
        registerH2oClass(28012, typeof(SQuanotraDoSeatVerifyResponse));
        registerH2oClass(28014, typeof(SQuanotraBroadCastHallRecord));
        registerH2oClass(28015, typeof(GameActivityTimeContainer));
        // The 29000s are registered out of order, with 29002 last and 29013 after 29023.
        registerH2oClass(29001, typeof(BOXINGSeatInfo));
        registerH2oClass(29007, typeof(BOXINGDayHistory));
        registerH2oClass(29009, typeof(SDMBOXINGDoSeatResponse));
        registerH2oClass(29010, typeof(SDMBOXINGHallMachineListResponse));
        registerH2oClass(29011, typeof(SDMBOXINGSeatStatUpdateResponse));
        registerH2oClass(29012, typeof(SBOXINGHistoryDataResponse));
        registerH2oClass(29020, typeof(SBOXINGAsyncSimpeHistoryResponse));
        registerH2oClass(29023, typeof(SBOXINGDoSeatVerifyResponse));
        registerH2oClass(29013, typeof(CBOXINGSpinRequest));
        registerH2oClass(29014, typeof(SBOXINGSpinResponse));
        registerH2oClass(29003, typeof(BOXINGBingoJackPot));
        registerH2oClass(29015, typeof(BOXINGLineResult));
        registerH2oClass(29005, typeof(BOXINGBingoLine));
        registerH2oClass(29019, typeof(BOXINGBonusResult));
        registerH2oClass(29024, typeof(BOXINGBonusData));
        registerH2oClass(29002, typeof(BOXINGOption));
        // 30001–30039 is ascending, and 30024 and 30037–30039 come last.
        registerH2oClass(30001, typeof(WARSHIPSeatInfo));
        registerH2oClass(30002, typeof(WARSHIPOption));
        registerH2oClass(30003, typeof(WARSHIPBingoJackPot));
        registerH2oClass(30005, typeof(WARSHIPBingoLine));
        registerH2oClass(30007, typeof(WARSHIPDayHistory));
        registerH2oClass(30009, typeof(SDMWARSHIPDoSeatResponse));
        registerH2oClass(30010, typeof(SDMWARSHIPHallMachineListResponse));
        registerH2oClass(30011, typeof(SDMWARSHIPSeatStatUpdateResponse));
        registerH2oClass(30012, typeof(SWARSHIPHistoryDataResponse));
        registerH2oClass(30013, typeof(CWARSHIPSpinRequest));
        registerH2oClass(30014, typeof(SWARSHIPSpinResponse));
        registerH2oClass(30015, typeof(WARSHIPLineResult));
        registerH2oClass(30019, typeof(WARSHIPBonusResult));
        registerH2oClass(30020, typeof(SWARSHIPAsyncSimpeHistoryResponse));
        registerH2oClass(30023, typeof(SWARSHIPDoSeatVerifyResponse));
        registerH2oClass(30024,typeof(WARSHIPBonusData));
        registerH2oClass(30037, typeof(WARSHIPBonusRetriggerResult));
        registerH2oClass(30038, typeof(WARSHIPFrameBingoLine));
        registerH2oClass(30039, typeof(WARSHIPFrameBonusScreenIDXs));
        // The 31000s begin with 31020 and are unordered. Here the DoSeatVerifyResponse is 31038
        // and 31039 goes to a ScatterResult type.
        registerH2oClass(31020, typeof(SHUNTERAsyncSimpeHistoryResponse));
        registerH2oClass(31011, typeof(SDMHUNTERSeatStatUpdateResponse));
        registerH2oClass(31001, typeof(HUNTERSeatInfo));
        registerH2oClass(31010, typeof(SDMHUNTERHallMachineListResponse));
        registerH2oClass(31007, typeof(HUNTERDayHistory));
        registerH2oClass(31012, typeof(SHUNTERHistoryDataResponse));
        registerH2oClass(31009, typeof(SDMHUNTERDoSeatResponse));
        registerH2oClass(31038, typeof(SHUNTERDoSeatVerifyResponse));
        registerH2oClass(31013, typeof(CHUNTERSpinRequest));
        registerH2oClass(31014, typeof(SHUNTERSpinResponse));
        registerH2oClass(31005, typeof(HUNTERBingoWay));
        registerH2oClass(31039, typeof(HUNTERScatterResult));
        registerH2oClass(31019, typeof(HUNTERBonusResult));
        registerH2oClass(31024, typeof(HUNTERBonusData));
        registerH2oClass(31015, typeof(HUNTERWayResult));
        registerH2oClass(31002, typeof(HUNTEROption));
        // 32001–32039 is ascending and uses the same last three digits as the 30000s block for its
        // seat, option, history and spin entries.
        registerH2oClass(32001, typeof(HOLMESSeatInfo));
        registerH2oClass(32002, typeof(HOLMESOption));
        registerH2oClass(32003, typeof(HOLMESBingoJackPot));
        registerH2oClass(32005, typeof(HOLMESBingoLine));
        registerH2oClass(32007, typeof(HOLMESDayHistory));
        registerH2oClass(32009, typeof(SDMHOLMESDoSeatResponse));
        registerH2oClass(32010, typeof(SDMHOLMESHallMachineListResponse));
        registerH2oClass(32011, typeof(SDMHOLMESSeatStatUpdateResponse));
        registerH2oClass(32012, typeof(SHOLMESHistoryDataResponse));
        registerH2oClass(32013, typeof(CHOLMESSpinRequest));
        registerH2oClass(32014, typeof(SHOLMESSpinResponse));
        registerH2oClass(32015, typeof(HOLMESLineResult));
        registerH2oClass(32019, typeof(HOLMESBonusResult));
        registerH2oClass(32020, typeof(SHOLMESAsyncSimpeHistoryResponse));
        registerH2oClass(32023, typeof(SHOLMESDoSeatVerifyResponse));
        registerH2oClass(32024, typeof(HOLMESFreeGameData));
        registerH2oClass(32037, typeof(HOLMESBonusGameData));
        registerH2oClass(32038, typeof(HOLMESBonusStage));
        registerH2oClass(32039, typeof(HOLMESScatter));
        // The 33000s depart from the common layout. The AsyncSimpeHistoryResponse type is 33024
        // rather than a number ending in 020, the DoSeatVerifyResponse is 33027, and 33016–33019
        // go to other types.
        registerH2oClass(33027, typeof(SDOGGYDoSeatVerifyResponse));
        registerH2oClass(33024, typeof(SDOGGYAsyncSimpeHistoryResponse));
        registerH2oClass(33009, typeof(SDMDOGGYDoSeatResponse));
        registerH2oClass(33011, typeof(SDMDOGGYSeatStatUpdateResponse));
        registerH2oClass(33001, typeof(DOGGYSeatInfo));
        registerH2oClass(33010, typeof(SDMDOGGYHallMachineListResponse));
        registerH2oClass(33012, typeof(SDOGGYHistoryDataResponse));
        registerH2oClass(33013, typeof(CDOGGYSpinRequest));
        registerH2oClass(33002, typeof(DOGGYOption));
        registerH2oClass(33014, typeof(SDOGGYSpinResponse));
        registerH2oClass(33003, typeof(DOGGYBingoJackPot));
        registerH2oClass(33015, typeof(DOGGYWayResult));
        registerH2oClass(33016, typeof(DOGGYFreeGame));
        registerH2oClass(33017, typeof(DOGGYFreeGameData));
        registerH2oClass(33018, typeof(DOGGYDigGame));
        registerH2oClass(33019, typeof(DOGGYDigAwardInfo));
        registerH2oClass(33007, typeof(DOGGYDayHistory));
        registerH2oClass(33023, typeof(DOGGYBonusResult));
        registerH2oClass(33005, typeof(DOGGYBingoWay));
        // 34001–34038 is registered in ascending order.
        registerH2oClass(34001, typeof(ELFSeatInfo));
        registerH2oClass(34002, typeof(ELFOption));
        registerH2oClass(34003, typeof(ELFBingoJackPot));
        registerH2oClass(34005, typeof(ELFBingoLine));
        registerH2oClass(34007, typeof(ELFDayHistory));
        registerH2oClass(34008, typeof(CELFHistoryDataRequest));
        registerH2oClass(34009, typeof(SDMELFDoSeatResponse));
        registerH2oClass(34010, typeof(SDMELFHallMachineListResponse));
        registerH2oClass(34011, typeof(SDMELFSeatStatUpdateResponse));
        registerH2oClass(34012, typeof(SELFHistoryDataResponse));
        registerH2oClass(34013, typeof(CELFSpinRequest));
        registerH2oClass(34014, typeof(SELFSpinResponse));
        registerH2oClass(34015, typeof(ELFLineResult));
        registerH2oClass(34019, typeof(ELFBonusResult));
        registerH2oClass(34020, typeof(SELFAsyncSimpeHistoryResponse));
        registerH2oClass(34023, typeof(SELFDoSeatVerifyResponse));
        registerH2oClass(34024, typeof(ELFFreeGameData));
        registerH2oClass(34037, typeof(ELFScatter));
        registerH2oClass(34038, typeof(ELFSuperSymbolResult));
        // 35001–35038 is ascending, and 35021 is taken by an AsyncHistoryDataRequest type.
        registerH2oClass(35001, typeof(MONSTERSeatInfo));
        registerH2oClass(35002, typeof(MONSTEROption));
        registerH2oClass(35003, typeof(MONSTERBingoJackPot));
        registerH2oClass(35005, typeof(MONSTERBingoLine));
        registerH2oClass(35007, typeof(MONSTERDayHistory));
        registerH2oClass(35008, typeof(CMONSTERHistoryDataRequest));
        registerH2oClass(35009, typeof(SDMMONSTERDoSeatResponse));
        registerH2oClass(35010, typeof(SDMMONSTERHallMachineListResponse));
        registerH2oClass(35011, typeof(SDMMONSTERSeatStatUpdateResponse));
        registerH2oClass(35012, typeof(SMONSTERHistoryDataResponse));
        registerH2oClass(35013, typeof(CMONSTERSpinRequest));
        registerH2oClass(35014, typeof(SMONSTERSpinResponse));
        registerH2oClass(35015, typeof(MONSTERLineResult));
        registerH2oClass(35019, typeof(MONSTERBonusResult));
        registerH2oClass(35020, typeof(SMONSTERAsyncSimpeHistoryResponse));
        registerH2oClass(35021, typeof(SMONSTERAsyncHistoryDataRequest));
        registerH2oClass(35023, typeof(SMONSTERDoSeatVerifyResponse));
        registerH2oClass(35024, typeof(MONSTERFreeGameData));
        registerH2oClass(35037, typeof(MONSTERScatter));
        registerH2oClass(35038, typeof(MONSTERRune));
        // In the 37000s, 37021 is registered before 37020, and the rest is ascending.
        registerH2oClass(37001, typeof(WUKONGSeatInfo));
        registerH2oClass(37002, typeof(WUKONGOption));
        registerH2oClass(37003, typeof(WUKONGBingoJackPot));
        registerH2oClass(37005, typeof(WUKONGBingoLine));
        registerH2oClass(37007, typeof(WUKONGDayHistory));
        registerH2oClass(37008, typeof(CWUKONGHistoryDataRequest));
        registerH2oClass(37009, typeof(SDMWUKONGDoSeatResponse));
        registerH2oClass(37010, typeof(SDMWUKONGHallMachineListResponse));
        registerH2oClass(37011, typeof(SDMWUKONGSeatStatUpdateResponse));
        registerH2oClass(37012, typeof(SWUKONGHistoryDataResponse));
        registerH2oClass(37013, typeof(CWUKONGSpinRequest));
        registerH2oClass(37014, typeof(SWUKONGSpinResponse));
        registerH2oClass(37015, typeof(WUKONGLineResult));
        registerH2oClass(37019, typeof(WUKONGBonusResult));
        registerH2oClass(37021, typeof(SWUKONGAsyncHistoryDataRequest));
        registerH2oClass(37020, typeof(SWUKONGAsyncSimpeHistoryResponse));
        registerH2oClass(37023, typeof(SWUKONGDoSeatVerifyResponse));
        registerH2oClass(37024, typeof(WUKONGFreeGameData));
        registerH2oClass(37037, typeof(WUKONGScatter));
        registerH2oClass(37038, typeof(WUKONGFreeGameInfo));
        registerH2oClass(37039, typeof(WUKONGBonusType));
        // The 36000s come after the 37000s and follow their own numbering: the spin request and
        // response are 36102 and 36103, and 36208 sits between 36107 and 36108.
        registerH2oClass(36002, typeof(PACHISLOTSeatData));
        registerH2oClass(36003, typeof(SDMPACHISLOTHallMachineListResponse));
        registerH2oClass(36004, typeof(SDMPACHISLOTSeatStatUpdateResponse));
        registerH2oClass(36005, typeof(PACHISLOTDayHistory));
        registerH2oClass(36006, typeof(CPACHISLOTHistoryDataRequest));
        registerH2oClass(36007, typeof(SPACHISLOTHistoryDataResponse));
        registerH2oClass(36008, typeof(SDMPACHISLOTDoSeatResponse));
        registerH2oClass(36009, typeof(SPACHISLOTDoSeatVerifyResponse));
        registerH2oClass(36010, typeof(SPACHISLOTAsyncSimpeHistoryResponse));
        registerH2oClass(36012, typeof(PACHISLOTRBHistory));
        registerH2oClass(36013, typeof(PACHISLOTRBRound));
        registerH2oClass(36101, typeof(PACHISLOTOption));
        registerH2oClass(36102, typeof(CPACHISLOTSpinRequest));
        registerH2oClass(36103, typeof(SPACHISLOTSpinResponse));
        registerH2oClass(36105, typeof(CPACHISLOTScreenVerifyRequest));
        registerH2oClass(36106, typeof(SPACHISLOTScreenVerifyResponse));
        registerH2oClass(36107, typeof(PACHISLOTBonusData));
        registerH2oClass(36208, typeof(PACHISLOTDisplayData));
        registerH2oClass(36108, typeof(SPACHISLOTBonusBingoKeyResponse));
        // 39001–39024 is registered in ascending order.
        registerH2oClass(39001, typeof(XMASSeatInfo));
        registerH2oClass(39002, typeof(XMASOption));
        registerH2oClass(39003, typeof(XMASBingoJackPot));
        registerH2oClass(39005, typeof(XMASBingoWay));
        registerH2oClass(39007, typeof(XMASDayHistory));
        registerH2oClass(39009, typeof(SDMXMASDoSeatResponse));
        registerH2oClass(39010, typeof(SDMXMASHallMachineListResponse));
        registerH2oClass(39011, typeof(SDMXMASSeatStatUpdateResponse));
        registerH2oClass(39012, typeof(SXMASHistoryDataResponse));
        registerH2oClass(39013, typeof(CXMASSpinRequest));
        registerH2oClass(39014, typeof(SXMASSpinResponse));
        registerH2oClass(39015, typeof(XMASWayResult));
        registerH2oClass(39019, typeof(XMASBonusResult));
        registerH2oClass(39020, typeof(SXMASAsyncSimpeHistoryResponse));
        registerH2oClass(39023, typeof(SXMASDoSeatVerifyResponse));
        registerH2oClass(39024, typeof(XMASFreeGameData));
        // 16022–16026 return to the 16000s range, far from the other 16000s entries.
        registerH2oClass(16022, typeof(SlotGameSpinResponse));
        registerH2oClass(16023, typeof(SBriraTraData));
        registerH2oClass(16024, typeof(SSimpleBriraTraData));
        registerH2oClass(16025, typeof(SBriraTraBingoData));
        registerH2oClass(16026, typeof(SBriraTraTypeData));
        // The 38000s start with 38035 and are unordered. 38040–38044 mirror the name endings used
        // at 27040–27044.
        registerH2oClass(38035, typeof(SMINERDoSeatVerifyResponse));
        registerH2oClass(38009, typeof(SDMMINERDoSeatResponse));
        registerH2oClass(38011, typeof(SDMMINERSeatStatUpdateResponse));
        registerH2oClass(38001, typeof(MINERSeatInfo));
        registerH2oClass(38008, typeof(CMINERHistoryDataRequest));
        registerH2oClass(38012, typeof(SMINERHistoryDataResponse));
        registerH2oClass(38007, typeof(MINERDayHistory));
        registerH2oClass(38020, typeof(SMINERAsyncSimpeHistoryResponse));
        registerH2oClass(38010, typeof(SDMMINERHallMachineListResponse));
        registerH2oClass(38002, typeof(MINEROption));
        registerH2oClass(38003, typeof(MINERBingoJackPot));
        registerH2oClass(38015, typeof(MINERWayResult));
        registerH2oClass(38005, typeof(MINERBingoWay));
        registerH2oClass(38019, typeof(MINERBonusResult));
        registerH2oClass(38024,typeof(MINERBonusData));
        registerH2oClass(38013, typeof(CMINERSpinRequest));
        registerH2oClass(38014, typeof(SMINERSpinResponse));
        registerH2oClass(38004, typeof(MINERBingoScoreInfo));
        registerH2oClass(38040, typeof(CMINERChooseBonusSymbolRequest));
        registerH2oClass(38041, typeof(SMINERChooseBonusSymbolResponse));
        registerH2oClass(38042, typeof(MINERBonusInfos));
        registerH2oClass(38043, typeof(CMINERFreeSpinRequest));
        // Last registration in the list. Both public entry points below run every line above
        // through registClass before registerFields.
        registerH2oClass(38044, typeof(SMINERFreeSpinResponse));
    }
    /// <summary>
    /// Public entry point: registers every pair from registerH2oClientClass, then calls
    /// CodedInfo.registerFields, so registerFields runs only after the last registClass call.
    /// Calling this twice repeats every registClass call and registerFields.
    /// </summary>
    public static void registerH2oClass()
    {
        // Runs the whole list first; reversing these two calls would have registerFields run
        // before any type has been passed to CodedInfo.
        registerH2oClientClass();
        CodedInfo.registerFields();
    }
    /// <summary>
    /// Runs exactly the same two calls in the same order as registerH2oClass(). A change to one of
    /// them leaves the other as it is.
    /// </summary>
    public static void registerFullH2oClass()
    {
        registerH2oClientClass();
        CodedInfo.registerFields();
    }
}
