/*
 * Static helpers for the mahjong game: a lazily loaded machine config, tile-to-ID conversion,
 * chow/pong/kong detection that writes matching hand indices into a ChowPongResultInfo, win and
 * ready-hand checks, tile names and sounds, and JSON logging. Tile IDs 0-8, 9-17 and 18-26 form
 * three nine-rank suits, and 27-33 are honors. IsHuPai splits a hand along these ranges, tests
 * special hands, then runs CheckMeldPairCount, CheckMeldCount and CheckChowCount on each group.
 * IsReadyPai calls IsHuPai once per possible extra tile, and MGDHMessage logs through
 * SerializeObject and its private-member resolver.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class MGDH_Utility
{
    public static WaitingSocket socketUtility;

    static MGDH_AMFConfig amfConfig = null;

    /// <summary>
    /// Loaded from "MGMachineSetting.bin" on first read and cached in amfConfig for every later
    /// read. GetMaxTwistTime reads the field directly, so this getter must have run before it.
    /// </summary>
    public static MGDH_AMFConfig AMFConfig
    {
        get
        {
            if (amfConfig == null)
            {
                amfConfig = new MGDH_AMFConfig();
                amfConfig.LoadFromPath("MGMachineSetting.bin");
            }
            return amfConfig;
        }
    }

    /// <summary>
    /// Clears outputID and then adds each tile's TileID in list order. An index found in the ID
    /// list therefore also indexes the same tile in playerCurTiles.
    /// </summary>
    public static void GenIDList(List<GameObject> playerCurTiles,List<int> outputID)
    {
        outputID.Clear();
        for(int i = 0;i<playerCurTiles.Count;i++)
        {
            int tileID = playerCurTiles[i].GetComponent<TileData>().TileID;
            outputID.Add(tileID);
        }
    }
    /// <summary>
    /// Appends without clearing outputColor, so the caller must clear it to keep entries aligned
    /// with playerCurTiles.
    /// </summary>
    public static void GenColorList(List<GameObject> playerCurTiles, List<Color> outputColor)
    {
        for (int i = 0; i < playerCurTiles.Count; i++)
        {
            Color color = playerCurTiles[i].GetComponent<TileData>().GetColor();
            outputColor.Add(color);
        }
    }
    /// <summary>
    /// Any four IDs count as KONG without comparing values. Three equal IDs are PONG, and three
    /// consecutive IDs after sorting are CHOW, e.g. [7,5,6] becomes [5,6,7], giving CHOW. The
    /// caller's list is sorted in place, and every other count gives NONE.
    /// </summary>
    public static MGDH_Controller.NameList CheckChowPongKongType(List<int> input)
    {
        if (input.Count == 4)
        {
            return MGDH_Controller.NameList.KONG;
        }
        if (input.Count == 3)
        {
            if (input[0] == input[1] && input[1] == input[2])    //Quick pattern matching
            {
                return MGDH_Controller.NameList.PONG;
            }
            input.Sort();    //Sorting of object
            if (input[0] + 1 == input[1] && input[1] + 1 == input[2])
            {
                return MGDH_Controller.NameList.CHOW;
            }
        }
        return MGDH_Controller.NameList.NONE;
    }
    /// <summary>
    /// Same test shifted down by one tile: three IDs give KONG, two equal IDs give PONG, and two
    /// IDs 1 or 2 apart give CHOW. Example: [5,3] sorts to [3,5] and 3 + 2 == 5, so CHOW. The
    /// caller's list is sorted in place.
    /// </summary>
    public static MGDH_Controller.NameList CheckChowPongKongType2(List<int> input)
    {
        if (input.Count == 3)
        {
            return MGDH_Controller.NameList.KONG;
        }
        if (input.Count == 2)
        {
            if (input[0] == input[1])    //Quick pattern matching
            {
                return MGDH_Controller.NameList.PONG;
            }
            input.Sort();    //Sorting of object
            if (input[0] + 1 == input[1] || input[0] + 2 == input[1])  //Change conditions to 1, 2
            {
                return MGDH_Controller.NameList.CHOW;
            }
        }
        return MGDH_Controller.NameList.NONE;
    }
    /// <summary>
    /// Sorts chowTile ascending, then walks it from the largest. For each ID it stores in
    /// res.values[0], [1], ... the first index in myTileIDs that holds that ID. Example: myTileIDs
    /// [4,6,5] and chowTile [5,4] give values[0]=2 and values[1]=0. At the first ID not found it
    /// returns false, leaving earlier slots written and tileType unchanged.
    /// </summary>
    public static bool CheckTileIDIndex(List<int> myTileIDs,List<int> chowTile, ChowPongResultInfo res)
    {
        int index = 0;
        chowTile.Sort();
        for (int i = chowTile.Count-1; i >=0; i--)
        {
            bool valid = false;
            for (int j = 0; j < myTileIDs.Count; j++)
            {
                if (myTileIDs[j] == chowTile[i])
                {
                    res.values[index] = j;
                    valid = true;
                    break;
                }
            }
            if (!valid)
            {
                return false;      //No more searching as long as it is not even 1, and return false
            }
            index++;
        }
        res.tileType = MGDH_Controller.NameList.CHOW;
        return true;
    }
    /// <summary>
    /// Scans from the end and records at most two matching indices, highest first. Example:
    /// [3,5,5,5] with tileID 5 gives values[0]=3, values[1]=2 and PONG. With fewer than two matches
    /// it returns false, but any slot already written stays.
    /// </summary>
    public static bool CheckPong(List<int> myTileIDs, int tileID,  ChowPongResultInfo res)
    {
        int index = 0;
        for (int i = myTileIDs.Count - 1; i >= 0; i--)
        {
            if(myTileIDs[i] == tileID && index < 2)
            {
                res.values[index++] = i;
            }
        }
        if (index == 2)
        {
            res.tileType = MGDH_Controller.NameList.PONG;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Records up to four matching indices, highest first. isMoPai raises the required count from 3
    /// to 4 and picks HIDEKONG over KONG. Adding to an open set is tested first and wins when both
    /// apply. Success then reads slot needCnt-1, so res.values needs at least four entries preset
    /// to -1 for unfilled slots.
    /// </summary>
    public static bool CheckKong(List<int> myTileIDs, List<OpenTileInfo> mingPaiSet,int tileID, bool isMoPai, ChowPongResultInfo res)
    {
        int needCnt = isMoPai ? 4 : 3;
        int index = 0;
        for (int i = myTileIDs.Count - 1; i >= 0; i--)
        {
            if (myTileIDs[i] == tileID && index < 4)
            {
                res.values[index++] = i;
            }
        }
        if (CheckMingPaiKongInfo(tileID, mingPaiSet, res))
        {
            res.kongID = tileID;
            return true;
        }
        if (res.values[needCnt - 1] != -1)
        {
            res.kongID = tileID;
            res.tileType = isMoPai ? (MGDH_Controller.NameList.HIDEKONG) : (MGDH_Controller.NameList.KONG);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Fills as many slots as res.values holds and only classifies. The KONG count takes priority
    /// and always writes KONG, never HIDEKONG. Otherwise the add-kong test runs and, on success,
    /// sets ADDKONG through CheckMingPaiKongInfo. PONG is set only when that fails and two matches
    /// exist. With none of these, tileType keeps its previous value, and unfilled slots must again
    /// read -1.
    /// </summary>
    public static void CheckPongKongInfo(int tileID,ChowPongResultInfo res, List<int> curTileIDs, List<OpenTileInfo> openZone, bool isMoPai)
    {
        int needPongCnt = 2;
        int needKongCnt = isMoPai ? (int)4 : (int)3;
        int index = 0;
        for (int i = curTileIDs.Count - 1; i >= 0; i--)
        {
            if (curTileIDs[i] == tileID && index < res.values.Count)
            {
                res.values[index++] = i;
            }
        }
        if (res.values[needKongCnt - 1] != -1)
        {
            res.tileType = MGDH_Controller.NameList.KONG;
        }
        else if (!CheckMingPaiKongInfo(tileID, openZone, res) && res.values[needPongCnt - 1] != -1)
        {
            res.tileType = MGDH_Controller.NameList.PONG;
        }
    }
    /// <summary>
    /// Stops at the first open set whose CanKong accepts tileID, storing ADDKONG and that set's
    /// index. When no set matches, info is left untouched.
    /// </summary>
    public static bool CheckMingPaiKongInfo(int tileID, List<OpenTileInfo> openZone, ChowPongResultInfo info)
    {
        for (int i = 0; i < openZone.Count; i++)
        {
            OpenTileInfo myInfo = openZone[i];
            if (myInfo.CanKong(tileID))
            {
                info.tileType = MGDH_Controller.NameList.ADDKONG;
                info.addKongMinPaiSetIdx = i;
                return true;
            }
        }
        return false;
    }
    public static bool IsHuPai(List<int> tileIDs)
    {
        List<int> tileWan = new List<int>();
        List<int> tileBing = new List<int>();
        List<int> tileTiao = new List<int>();
        List<int> tileHonor = new List<int>();
        List<List<int>> fourGroup = new List<List<int>>();
        fourGroup.Add(tileWan);
        fourGroup.Add(tileBing);
        fourGroup.Add(tileTiao);
        fourGroup.Add(tileHonor);

        // IDs outside 0-33 land in no group and are ignored by every later check.
        foreach (int id in tileIDs)    //Classify into 4 types of cards
        {
            if (id >= 0 && id <= 8)
            {
                tileWan.Add(id);
            }
            else if (id >= 9 && id <= 17)
            {
                tileBing.Add(id);
            }
            else if (id >= 18 && id <= 26)
            {
                tileTiao.Add(id);
            }
            else if (id >= 27 && id <= 33)
            {
                tileHonor.Add(id);
            }
        }
        for (int i = 0; i < 3; i++)
        {
            // The offsets 0, 9 and 18 turn each suit's IDs into ranks 0-8. Only a suit holding
            // exactly 14 tiles can pass.
            if (IsNineLight(fourGroup[i], i * 9))
            {
                return true;
            }
        }
        // The special 14-tile forms are checked only when the whole hand has exactly 14 tiles.
        if (tileIDs.Count == 14 && IsThirteenNoDa(fourGroup))
        {
            return true;
        }
        if (tileIDs.Count == 14 && IsSevenPair(fourGroup))
        {
            return true;
        }
        //General Edition
        int totalHavePair = 0;
        int totalMeldCount = 0;
        int havePair = 0;
        int meldCount = 0;
        // Each group must split on its own into melds plus at most one pair, and any failing group
        // ends the check. Because groups are tested separately, tiles of different suits never
        // combine into a chow.
        if (CheckMeldPairCount(tileWan, false, out havePair, out meldCount))
        {
            totalHavePair += havePair;
            totalMeldCount += meldCount;
        }
        else
        {
            return false;
        }
        if (CheckMeldPairCount(tileBing, false, out havePair, out meldCount))
        {
            totalHavePair += havePair;
            totalMeldCount += meldCount;
        }
        else
        {
            return false;
        }
        if (CheckMeldPairCount(tileTiao, false, out havePair, out meldCount))
        {
            totalHavePair += havePair;
            totalMeldCount += meldCount;
        }
        else
        {
            return false;
        }

        //Honor Tile Can't Form Chow
        if (CheckMeldPairCount(tileHonor, true, out havePair, out meldCount))
        {
            // The total of pairs must be exactly one. Example: wan {0,1,2} gives one meld and no
            // pair, and honors {27,27} give the pair, so the total is 1 and the result is true.
            // Two groups each holding a pair total 2 and fail.
            totalHavePair += havePair;
            totalMeldCount += meldCount;

            if (totalHavePair == 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// An empty group passes with both outputs zero. A group of size 2 mod 3 must hold a pair, so
    /// each ID with two or more copies is tried as the pair and the rest is tested. The count is
    /// restored after each failed try. Example: {3,3,4,5,6} uses pair 3 and leaves {4,5,6}, one
    /// chow, so havePair is 1. Sizes of 1 mod 3 fail the mod-3 test in CheckMeldCount.
    /// </summary>
    static bool CheckMeldPairCount(List<int> IDList, bool isHonorTile, out int havePair, out int meldCount)
    {
        if (IDList.Count == 0)
        {
            havePair = 0;
            meldCount = 0;
            return true;
        }
        Dictionary<int, int> tileIDCount = new Dictionary<int, int>();
        foreach (int tileID in IDList)
        {
            int count = 0;
            if (tileIDCount.TryGetValue(tileID, out count))
            {
                tileIDCount[tileID] = count + 1;
            }
            else
            {
                tileIDCount.Add(tileID, 1);
            }
        }
        havePair = 0;
        meldCount = 0;
        if (IDList.Count % 3 == 2)
        {
            List<int> cpStore = new List<int>(tileIDCount.Keys);
            foreach (int tileID in cpStore)
            {
                if (tileIDCount[tileID] < 2)
                {
                    continue;
                }
                tileIDCount[tileID] -= 2;
                if (CheckMeldCount(tileIDCount, isHonorTile, IDList.Count - 2, out meldCount))
                {
                    havePair = 1;
                    return true;
                }
                tileIDCount[tileID] += 2;
            }
            return false;
        }
        else if (CheckMeldCount(tileIDCount, isHonorTile, IDList.Count, out meldCount))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Makes three attempts, all on copies, so numberCount is never altered. First it removes one
    /// triplet from every ID with three or more copies, then tries chows. Second it tries chows
    /// alone on the whole set, and third it removes one triplet at a time and tries chows on the
    /// rest. Example: {2,3,4,4,4,5,5,6,6} fails the first attempt because removing 444 leaves 2-3
    /// without a 4. The second attempt then finds 234, 456 and 456, so meldCount is 3.
    /// </summary>
    static bool CheckMeldCount(Dictionary<int, int> numberCount, bool isHonorTile, int size, out int meldCount)
    {
        Dictionary<int, int> tmpDict = new Dictionary<int, int>(numberCount);
        int remainCnt = size;
        meldCount = 0;
        //Multiple 3 check first
        if (remainCnt % 3 != 0)
        {
            return false;
        }
        List<int> cpStore = new List<int>(tmpDict.Keys);
        foreach (int tileID in cpStore)
        {
            if (tmpDict[tileID] >= 3)
            {
                ++meldCount;
                tmpDict[tileID] -= 3;
                remainCnt -= 3;
            }
        }
        int DerniereTuileamount = (remainCnt) / 3;
        // For honors, nothing may remain after triplets are removed. Example: {27,27,27,28,28,28}
        // passes, while {27,28,29} fails here.
        if (isHonorTile && DerniereTuileamount != 0)
        {
            return false;
        }
        // meldCount already holds the triplets from the first attempt; CheckChowCount adds chows
        // to it by ref and resets it to 0 on failure.
        bool result = CheckChowCount(tmpDict, remainCnt, ref meldCount);
        if (result)
        {
            return true;
        }
        meldCount = 0;
        result = CheckChowCount(numberCount, size, ref meldCount);
        if (result)
        {
            return true;
        }

        //Since there is still one possibility, such as 1115778 9999
        tmpDict = new Dictionary<int, int>(numberCount);
        cpStore = new List<int>(numberCount.Keys);
        foreach (int tileID in cpStore)
        {
            if (tmpDict[tileID] >= 3)
            {
                tmpDict[tileID] -= 3;
                meldCount = 0;
                result = CheckChowCount(tmpDict, size - 3, ref meldCount);
                if (result)
                {
                    return true;
                }
                tmpDict[tileID] += 3;
            }
        }
        return false;
    }

    /// <summary>
    /// Removes size/3 chows greedily. Each round picks the smallest ID still held (35 is above
    /// every valid ID) and must remove it together with the next two IDs. Greedy works here because
    /// the smallest remaining tile can only start a chow. Example: {4,5,5,6,6,7} removes 456, then
    /// 567, returns true and adds 2 to meldCount. Size 0 returns true with no rounds.
    /// </summary>
    static bool CheckChowCount(Dictionary<int, int> numberCount, int size, ref int meldCount)
    {
        Dictionary<int, int> tmpDict = new Dictionary<int, int>(numberCount);
        int meldDip = size / 3;
        for (int i = 0; i < meldDip; i++)
        {
            int minTile = 35;

            foreach (KeyValuePair<int, int> tileIDCount in tmpDict)
            {
                if (tileIDCount.Value != 0 && tileIDCount.Key < minTile)
                {
                    minTile = tileIDCount.Key;
                }
            }
            //After obtaining the minimum value +1 +2
            int c1 = -1, c2 = -1, c3 = -1;
            bool findMeld = false;
            if (tmpDict.TryGetValue(minTile, out c1) && tmpDict.TryGetValue(minTile + 1, out c2) && tmpDict.TryGetValue(minTile + 2, out c3)
                && c1 != 0 && c2 != 0 && c3 != 0)
            {
                tmpDict[minTile] = c1 - 1;
                tmpDict[minTile + 1] = c2 - 1;
                tmpDict[minTile + 2] = c3 - 1;
                ++meldCount;
                findMeld = true;
            }
            if (!findMeld)
            {
                meldCount = 0;
                return false;
            }
        }
        return true;
    }
    //Determine if Nine Gates are complete
    static bool IsNineLight(List<int> input, int offset)
    {
        if (input.Count != 14)
        {
            return false;
        }
        List<int> tmp = new List<int>(input);
        for (int i = 0; i < input.Count; i++)
        {
            tmp[i] -= offset;
        }
        //Decide whether index 0 must be greater than equal to 3
        Dictionary<int, int> dict = GetIDMap(tmp);
        int val = 0;
        if (dict.TryGetValue(0, out val))
        {
            if (val < 3)
            {
                return false;
            }
        }
        else
        {
            return false;
        }
        //Determine 1~7 Existence
        for (int i = 1; i < 8; i++)
        {
            if (dict.TryGetValue(i, out val))
            {
                if (val == 0)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        if (dict.TryGetValue(8, out val))
        {
            if (val < 3)
            {
                return false;
            }
        }
        else
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// In each suit only ranks 0 and 8 may appear, which the (ID - suit*9) % 8 test enforces. Each
    /// key must sit at least 3 above the previous one, and last starts at -3 so the first key
    /// passes. Across all four groups every count is 1 or 2, with at most one ID at 2. Honors are
    /// checked only on counts.
    /// </summary>
    static bool IsThirteenNoDa(List<List<int>> tileSet)
    {
        int paiCount = 0;
        Dictionary<int, int> dict;
        for (int i = 0; i < 3; i++)
        {
            int last = -3;
            dict = GetIDMap(tileSet[i]);
            foreach (KeyValuePair<int, int> tileIDCount in dict)
            {
                if (tileIDCount.Key - last < 3 || (tileIDCount.Key - i * 9) % 8 != 0)
                {
                    return false;
                }
                else if (tileIDCount.Value > 1)
                {
                    if (tileIDCount.Value != 2)
                    {
                        return false;
                    }
                    paiCount++;
                    if (paiCount > 1)
                    {
                        return false;
                    }
                }
                last = tileIDCount.Key;
            }
        }
        dict = GetIDMap(tileSet[3]);        //Honor cards can have only one eye
        foreach (KeyValuePair<int, int> tileIDCount in dict)
        {
            if (tileIDCount.Value > 1)
            {
                if (tileIDCount.Value != 2)
                {
                    return false;
                }
                paiCount++;
                if (paiCount > 1)
                {
                    return false;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Every distinct ID in every group must appear exactly twice. With 14 tiles that means seven
    /// distinct pairs, and four copies of one ID fail.
    /// </summary>
    static bool IsSevenPair(List<List<int>> tileSet)
    {
        Dictionary<int, int> dict;
        for (int i = 0; i < 4; i++)
        {
            dict = GetIDMap(tileSet[i]);
            foreach (KeyValuePair<int, int> tileIDCount in dict)
            {
                if (tileIDCount.Value != 2)
                {
                    return false;
                }
            }
        }
        return true;
    }
    /// <summary>
    /// Only hands of size 1 mod 3, such as 13, qualify. Each ID 0-33 is appended in turn to a copy
    /// and removed again if IsHuPai fails; the first success returns true. The caller's list is
    /// never changed.
    /// </summary>
    public static bool IsReadyPai(List<int> tileIDs)
    {
        //Quickly judge the number of hands
        if (((tileIDs.Count) % 3) != 1)
        {
            return false;
        }
        List<int> cpStore = new List<int>(tileIDs);
        for (int i = 0; i < 34; i++)
        {
            cpStore.Add(i);
            if (IsHuPai(cpStore))
            {
                return true;
            }
            cpStore.RemoveAt(cpStore.Count - 1);
        }
        return false;
    }

    /// <summary>
    /// Destroys every object and then empties the list so no destroyed references stay in it. Unity
    /// performs the actual destruction at the end of the frame.
    /// </summary>
    public static void DestroyGameObjList(List<GameObject> input)
    {
        foreach (GameObject i in input)
        {
            UnityEngine.Object.Destroy(i);
        }
        input.Clear();
    }
    /// <summary>
    /// Produces indented JSON that includes nonpublic fields and properties through
    /// ForceJSONSerializePrivatesResolver; MGDHMessage uses it for logging.
    /// </summary>
    public static string SerializeObject(object obj)
    {
        var setting = new JsonSerializerSettings { ContractResolver = new ForceJSONSerializePrivatesResolver() };
        return JsonConvert.SerializeObject(obj, Formatting.Indented, setting);
    }

    /// <summary>
    /// Maps each ID to its number of copies, the same counting CheckMeldPairCount does inline.
    /// </summary>
    static Dictionary<int, int> GetIDMap(List<int> IDList)
    {
        Dictionary<int, int> tileIDCount = new Dictionary<int, int>();
        foreach (int tileID in IDList)
        {
            int count = 0;
            if (tileIDCount.TryGetValue(tileID, out count))
            {
                tileIDCount[tileID] = count + 1;
            }
            else
            {
                tileIDCount.Add(tileID, 1);
            }
        }
        return tileIDCount;
    }

    public static Dictionary<int, EffectSound> mahjongSound = new Dictionary<int, EffectSound>();
    /// <summary>
    /// Returns early once the map holds anything, so repeated calls never hit a duplicate-key Add.
    /// IDs 0-33 follow the suit and honor layout used by the hand checks, and 38 gets its own
    /// sound.
    /// </summary>
    public static void InitSoundList()
    {
        if (mahjongSound.Count != 0)
            return;
        mahjongSound.Add(0, EffectSound.Vo_Wan_01_A);
        mahjongSound.Add(1, EffectSound.Vo_Wan_02_A);
        mahjongSound.Add(2, EffectSound.Vo_Wan_03_A);
        mahjongSound.Add(3, EffectSound.Vo_Wan_04_A);
        mahjongSound.Add(4, EffectSound.Vo_Wan_05_A);
        mahjongSound.Add(5, EffectSound.Vo_Wan_06_A);
        mahjongSound.Add(6, EffectSound.Vo_Wan_07_A);
        mahjongSound.Add(7, EffectSound.Vo_Wan_08_A);
        mahjongSound.Add(8, EffectSound.Vo_Wan_09_A);
        mahjongSound.Add(9, EffectSound.Vo_Dot_01_A);
        mahjongSound.Add(10, EffectSound.Vo_Dot_02_A);
        mahjongSound.Add(11, EffectSound.Vo_Dot_03_A);
        mahjongSound.Add(12, EffectSound.Vo_Dot_04_A);
        mahjongSound.Add(13, EffectSound.Vo_Dot_05_A);
        mahjongSound.Add(14, EffectSound.Vo_Dot_06_A);
        mahjongSound.Add(15, EffectSound.Vo_Dot_07_A);
        mahjongSound.Add(16, EffectSound.Vo_Dot_08_A);
        mahjongSound.Add(17, EffectSound.Vo_Dot_09_A);
        mahjongSound.Add(18, EffectSound.Vo_Bamboo_01_A);
        mahjongSound.Add(19, EffectSound.Vo_Bamboo_02_A);
        mahjongSound.Add(20, EffectSound.Vo_Bamboo_03_A);
        mahjongSound.Add(21, EffectSound.Vo_Bamboo_04_A);
        mahjongSound.Add(22, EffectSound.Vo_Bamboo_05_A);
        mahjongSound.Add(23, EffectSound.Vo_Bamboo_06_A);
        mahjongSound.Add(24, EffectSound.Vo_Bamboo_07_A);
        mahjongSound.Add(25, EffectSound.Vo_Bamboo_08_A);
        mahjongSound.Add(26, EffectSound.Vo_Bamboo_09_A);
        mahjongSound.Add(27, EffectSound.Vo_East_A);
        mahjongSound.Add(28, EffectSound.Vo_South_A);
        mahjongSound.Add(29, EffectSound.Vo_West_A);
        mahjongSound.Add(30, EffectSound.Vo_North_A);
        mahjongSound.Add(31, EffectSound.Vo_Red_A);
        mahjongSound.Add(32, EffectSound.Vo_Green_A);
        mahjongSound.Add(33, EffectSound.Vo_White_A);
        mahjongSound.Add(38, EffectSound.Play_Drawn_03);
    }

    /// <summary>
    /// IDs outside 0-37 give an empty string. A suit ID joins the rank string (id % 9) and the suit
    /// string (id / 9). Example: 12 gives GetString(41230) + GetString(41209). IDs 27-37 each use a
    /// single entry counted up from 41211.
    /// </summary>
    public static string TileIDToName(int paiID)
    {
        if (paiID < 0 || paiID > 37)
        {
            return string.Empty;
        }
        string info = string.Empty;
        if (paiID < 27)
        {
            int sign = paiID % 9;
            int num = paiID / 9;
            info = StringTable_AMFConfig.instance.GetString(41227 + sign) + StringTable_AMFConfig.instance.GetString(41208 + num);
        }
        else
        {
            info = StringTable_AMFConfig.instance.GetString(41211 + paiID - 27);
        }
        return info;
    }
    /// <summary>
    /// Thresholds are tested from the top and the first match wins: 13+ gives 7, 11-12 gives 6,
    /// 8-10 gives 5, 6-7 gives 4, 4-5 gives 3, 3 gives 2 and 2 gives 1. Values of 1, 0 and below
    /// give 0. Example: 9 gives 5.
    /// </summary>
    public static int CheckFangType(int fangCount)
    {
        if ((fangCount >= 13))
        {
            return 7;
        }
        else if ((fangCount >= 11))
        {
            return 6;
        }
        else if ((fangCount >= 8))
        {
            return 5;
        }
        else if ((fangCount >= 6))
        {
            return 4;
        }
        else if ((fangCount >= 4))
        {
            return 3;
        }
        else if ((fangCount == 3))
        {
            return 2;
        }
        else if ((fangCount == 2))
        {
            return 1;
        }
        else if ((fangCount == 1))
        {
            return 0;
        }
        return 0;
    }

    /// <summary>
    /// Chooses by User.instance.GameType, where "FREE" and "NORMAL" select their own settings and
    /// any other value falls to Rich. It reads the amfConfig field, so the AMFConfig getter must
    /// already have loaded it.
    /// </summary>
    public static int GetMaxTwistTime()
    {
        if (User.instance.GameType == "FREE")
            return amfConfig.Free.maxTwistWaitTime;
        else if (User.instance.GameType == "NORMAL")
            return amfConfig.Normal.maxTwistWaitTime;
        else
            return amfConfig.Rich.maxTwistWaitTime;
    }
}
//Serialize private variables in Json
public class ForceJSONSerializePrivatesResolver : DefaultContractResolver
{
    /// <summary>
    /// Replaces the default member selection so every public and nonpublic instance property and
    /// field becomes a JsonProperty, properties first, then fields.
    /// </summary>
    protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
    {
        #pragma warning disable 612, 618
        PropertyInfo[] properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);

        var list = new List<JsonProperty>();
        foreach (PropertyInfo fromInfo in properties)
        {
            list.Add(base.CreateProperty(fromInfo, memberSerialization));
        }

        foreach (FieldInfo fromInfo in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic))
        {
            list.Add(base.CreateProperty(fromInfo, memberSerialization));
        }

        // Every collected member is made both readable and writable, so private members and
        // members without setters are also written and read.
        list.ForEach((JsonProperty p) => { p.Writable = true; p.Readable = true; });
        // returned fields in the class (regardless of property)
        return list;
    }
}
//Record of Mahjong Logic
public class MGDHMessage
{
    MessageTypeID msgTypeID_;
    object message_;
    string info_;

    /// <summary>
    /// Constructing the object performs the send: the values are stored first, then SendMessage
    /// runs right away.
    /// </summary>
    public MGDHMessage(MessageTypeID msgTypeID, object message, string info)
    {
        msgTypeID_ = msgTypeID;
        message_ = message;
        info_ = info;
        SendMessage(message_);
    }
    /// <summary>
    /// Hands itself to MessageHandler.send as the callback argument and logs info_ followed by the
    /// indented JSON of message_. The stored message_ is what gets sent and logged, whatever obj
    /// holds.
    /// </summary>
    void SendMessage(object obj)
    {
        MessageHandler.instance.send(msgTypeID_, message_, SendMessage, false, ModuleIDType.DYNAMIC, TimeoutState.TIMEOUT_NONE, 0f);
        Debuger.Log(info_ + " " + MGDH_Utility.SerializeObject(message_));
    }
}
