/*
 * Lazily creates a single loader that reads the line position settings file once, in its
 * constructor, and caches each entry as a YZWZLinePosData keyed by its id. Each entry supplies six
 * positions with X and Y adjustments plus r, g and b values. Lookups read the cache directly.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class Yzwz_AMFConfig : AMFConfigLoader {

    private static Yzwz_AMFConfig m_instance = null;

    /// <summary>
    /// The first access runs the constructor, which performs the file load.
    /// </summary>
    public static Yzwz_AMFConfig instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new Yzwz_AMFConfig();
            }
            return m_instance;
        }
    }

    private Dictionary<int, YZWZLinePosData> m_LinePosDataList = new Dictionary<int, YZWZLinePosData>();

    private Yzwz_AMFConfig()
    {
        LoadData();
    }

    public int GetDataCount()
    {
        return m_LinePosDataList.Count;
    }

    /// <summary>
    /// 獲得的線的排列大小
    /// </summary>
    /// <returns></returns>
    public  Dictionary<int , YZWZLinePosData> GetAllLinePosData()
    {
        // Returns the cache dictionary itself, so changes made by a caller alter what every later
        // lookup sees.
        return m_LinePosDataList;
    }
    /// <summary>
    /// Indexes the 有幾條線
    /// </summary>
    /// <returns>The line pos data.</returns>
    /// <param name="index">Index.</param>
    public YZWZLinePosData GetLinePosData(int index)
    {
        // An id absent from the file throws KeyNotFoundException.
        return m_LinePosDataList[index];
    }

    private void LoadData()
    {
        LoadFromPath("YZWZLinePosSetting.bin");

        // Without a linePosList key the cache stays empty and GetDataCount returns 0.
        if (amfConfigData.Contains("linePosList"))
        {
            object[] linePosList = (object[])amfConfigData["linePosList"];

            foreach (object data in linePosList)
            {
                // Each entry must be a Hashtable whose fields unbox directly to int; a missing key
                // or another numeric type makes the cast throw.
                Hashtable linePosMeta = (Hashtable)data;

                YZWZLinePosData linePosData = new YZWZLinePosData();

                linePosData.setId((int)linePosMeta["id"]);
                linePosData.setPos1((int)linePosMeta["pos1"]);
                linePosData.setPos1_Adj_X((int)linePosMeta["pos1_Adj_X"]);
                linePosData.setPos1_Adj_Y((int)linePosMeta["pos1_Adj_Y"]);
                linePosData.setPos2((int)linePosMeta["pos2"]);
                linePosData.setPos2_Adj_X((int)linePosMeta["pos2_Adj_X"]);
                linePosData.setPos2_Adj_Y((int)linePosMeta["pos2_Adj_Y"]);
                linePosData.setPos3((int)linePosMeta["pos3"]);
                linePosData.setPos3_Adj_X((int)linePosMeta["pos3_Adj_X"]);
                linePosData.setPos3_Adj_Y((int)linePosMeta["pos3_Adj_Y"]);
                linePosData.setPos4((int)linePosMeta["pos4"]);
                linePosData.setPos4_Adj_X((int)linePosMeta["pos4_Adj_X"]);
                linePosData.setPos4_Adj_Y((int)linePosMeta["pos4_Adj_Y"]);
                linePosData.setPos5((int)linePosMeta["pos5"]);
                linePosData.setPos5_Adj_X((int)linePosMeta["pos5_Adj_X"]);
                linePosData.setPos5_Adj_Y((int)linePosMeta["pos5_Adj_Y"]);
                linePosData.setPos6((int)linePosMeta["pos6"]);
                linePosData.setPos6_Adj_X((int)linePosMeta["pos6_Adj_X"]);
                linePosData.setPos6_Adj_Y((int)linePosMeta["pos6_Adj_Y"]);
                linePosData.setR((int)linePosMeta["r"]);
                linePosData.setG((int)linePosMeta["g"]);
                linePosData.setB((int)linePosMeta["b"]);

                // A repeated id makes Add throw ArgumentException, which escapes the constructor.
                m_LinePosDataList.Add(linePosData.getId(), linePosData);

            }

        }
    }

}
