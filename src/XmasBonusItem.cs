/*
 * Fills five grid columns once with 3, 4, 4, 4 and 3 mini symbols, then maps data values onto them
 * and decides whether bigWild is shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class XmasBonusItem : ExtraBonusItemBase {
    public Transform[] gridArray;
    public GameObject bigWild;
    bool initialized;
    /// <summary>
    /// Cell counts per column, 18 in all.
    /// </summary>
    List<int> lstRow = new List<int> { 3,4,4,4,3 };
    public override void Init(string symbolPrefab)
    {
        base.Init(symbolPrefab);

        if (!initialized)
        {
            for (int i = 0; i < lstRow.Count; ++i) {
                for (int j = lstRow[i]; j > 0; --j) {
                    AddMiniSymbol("MiniSymbol_Xmas", gridArray[i], -1);
                }
            }
            initialized = true;
        }
    }

    /// <summary>
    /// Zero entries in datas are skipped by raising loss, so symbol i reads datas[i + loss]. Values
    /// of 20 or more drop by 9, and each value is stored minus 1; for example, 21 becomes 11.
    /// </summary>
    protected override void SetMiniSymbol(List<int> datas)
    {
        int loss = 0;
        for (int i = 0; i < listSymbol.Count; ++i)
        {
            int j = i + loss;
            if (datas.Count > j)
            {
                int index = datas[j];
                while (index == 0)
                {
                    loss++;
                    index = datas[i + loss];
                }

                if (index >= 20)
                    index -= 9;

                listSymbol[i].index = index - 1;
            }
            else
            {
                break;
            }
        }

        bool bigWildActive = false;

        // bigWild shows only when datas has at least 15 entries and every value read for positions
        // 3 to 14, skipping zeros, equals 20. Running out of data hides it.
        int start = 15;
        if (datas.Count >= start)
        {
            bigWildActive = true;
            loss = 0;
            for (int i = 3; i < start; ++i)
            {
                int j = i + loss;
                if (j >= datas.Count)
                {
                    bigWildActive = false;
                    break;
                }

                int index = datas[j];
                while (index == 0)
                {
                    loss++;
                    index = datas[i + loss];
                }
                if (index != 6 * 3 + 2)
                {
                    bigWildActive = false;
                    break;
                }
            }
        }
        bigWild.SetActive(bigWildActive);
    }
}
