/*
 * Overrides SetMiniSymbol with an empty body, so incoming symbol data is ignored.
 */
using System.Collections.Generic;
using UnityEngine;

public class MinerBonusItem : ExtraBonusItemBase
{
    public Transform[] gridArray;
    bool initialized;
    protected override void SetMiniSymbol(List<int> datas)
    {
    }
}
