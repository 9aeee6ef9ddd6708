/*
 * Holds static symbol metadata. symbleTable maps each base symbol ID to a row of codes that begins
 * with that ID, and getSymbolDataDic lazily flattens it into a code-to-SymbolData lookup. Species
 * comes from row length (6 Big, 4 Bonus, 2 Straight, otherwise Small). Position and whether a
 * sprite is needed come from the code's index in its row. SymbolSpeciesTable lists the same
 * grouping by species, and the getter does not read it.
 */
using System.Collections.Generic;

public class HolmesSymbolData
{
	public const int SymbolBonus = 20;

	public enum PosType
	{
		Up,
		Mid,
		Down
	}

	public struct SymbolData {
		public SymbolSpecies _Species;
		public int _SymbolID;
		public PosType _Postype;
		public bool isNeedSprite; // 小獸 比 大獸 少一張圖
	}

	public static Dictionary<int, int[]> symbleTable = new Dictionary<int, int[]>() {
		{ 1, new int[]{1, 101, 102, 103, 104, 105 } },
		{ 2, new int[]{2, 201, 202, 203, 204, 205 } },
		{ 3, new int[]{3, 301, 302, 303, 304, 305 } },
		{ 4, new int[]{4, 401, 402, 403, 404, 405 } },
		{ 5, new int[]{5, 501, 502, 503, 504, 505 } },
		{ 6, new int[]{6, 601, 602, 603, 604, 605 } },
		{ 7, new int[]{7, 701, 702, 703, 704, 705 } },
		{ 8, new int[]{8, 801, 802, 803, 804, 805 } },
		{ 9, new int[]{9, 901, 902, 903, 904, 905 } },
		{ 10, new int[]{10, 1001 } },
		{ 11, new int[]{11, 1101 } },
		{ 12, new int[]{12, 1201 } },
		{ 13, new int[]{13 } },
		{ 14, new int[]{14 } },
		{ 15, new int[]{15 } },
		{ 16, new int[]{16 } },
		{ 17, new int[]{17 } },
		{ 18, new int[]{18 } },
        { 20, new int[]{20, 2001, 2002, 2003 } } };

	public enum SymbolSpecies
	{
		Big,
		Small,
		Bonus,
        Straight = 999
	}

    public static Dictionary<HolmesSymbolData.SymbolSpecies, int[]> SymbolSpeciesTable = new Dictionary<HolmesSymbolData.SymbolSpecies, int[]>() {
        { HolmesSymbolData.SymbolSpecies.Big,new int[] {1,2,3,4,5,6,7,8,9 } },
        { HolmesSymbolData.SymbolSpecies.Straight,new int[] {10,11,12 } },
        { HolmesSymbolData.SymbolSpecies.Small,new int[] {13,14,15,16,17,18} },
        { HolmesSymbolData.SymbolSpecies.Bonus,new int[] {20} }
    };

    static Dictionary<int, SymbolData> SymbolDataDic = new Dictionary<int, SymbolData>();
    public static Dictionary<int, SymbolData> getSymbolDataDic {
        get {
            // Built once, on first access while empty; after that the cached dictionary is
            // returned.
            if (SymbolDataDic == null || SymbolDataDic.Count == 0) {
                SymbolDataDic = new Dictionary<int, SymbolData>();

                foreach (var data in symbleTable) {
                    for (int i = 0; i < data.Value.Length; i++) {
                        // A code in several rows would keep the data of the row enumerated first.
                        if (SymbolDataDic.ContainsKey(data.Value[i]) == false) {
                            SymbolData temp = new SymbolData();
                            // The ID is the row key, so code 302 maps to symbol 3.
                            temp._SymbolID = data.Key;
                            if (symbleTable[data.Key].Length == 6) {
                                temp._Species = SymbolSpecies.Big;
                            } else if (symbleTable[data.Key].Length == 4) {
                                temp._Species = SymbolSpecies.Bonus;
                            } else if (symbleTable[data.Key].Length == 2) {
                                temp._Species = SymbolSpecies.Straight;
                            } else {
                                temp._Species = SymbolSpecies.Small;
                            }

                            switch (temp._Species) {
                                case SymbolSpecies.Big:
                                    // Big rows: index 0 is Up and index 2 is Down, and only these
                                    // two need sprites. Others are Mid. Example: 3 Up, 301 Mid,
                                    // 302 Down, 303 to 305 Mid.
                                    temp.isNeedSprite = (i == 0 || i == 2);
                                    if (i == 0) {
                                        temp._Postype = PosType.Up;
                                    } else if (i == 2) {
                                        temp._Postype = PosType.Down;
                                    } else {
                                        temp._Postype = PosType.Mid;
                                    }
                                    break;
                                case SymbolSpecies.Bonus:
                                    // Bonus row: 20 is Up and 2001 to 2003 are Down. Only 20 and
                                    // 2001 need sprites.
                                    temp.isNeedSprite = (i == 0 || i == 1);
                                    temp._Postype = (i == 0 ? PosType.Up : PosType.Down);
                                    break;
                                case SymbolSpecies.Straight:
                                    // Straight rows: base ID Up, second code Down, and both need
                                    // sprites.
                                    temp.isNeedSprite = true;
                                    temp._Postype = (i == 0 ? PosType.Up : PosType.Down);
                                    break;
                                case SymbolSpecies.Small:
                                    temp.isNeedSprite = true;
                                    // Small rows hold only their base ID, which is Mid.
                                    temp._Postype = PosType.Mid;
                                    break;
                                default:
                                    break;
                            }

                            SymbolDataDic.Add(data.Value[i], temp);
                        }
                    }
                }
                return SymbolDataDic;
            } else {
                return SymbolDataDic;
            }
        }
    }
}
