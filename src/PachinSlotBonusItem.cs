/*
 * Adds three PachinSlot mini symbols to each of the first three grid cells, on the first Init
 * only.
 */
using UnityEngine;

public class PachinSlotBonusItem : ExtraBonusItemBase
{
    public Transform[] gridArray;
    bool initialized = false;
    public override void Init(string symbolPrefab)
    {
        base.Init(symbolPrefab);

        // The flag stops repeated Init calls from adding nine more symbols each time; base.Init
        // still runs on every call.
        if (!initialized)
        {
            initialized = true;
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    AddMiniSymbol("MiniSymbol_PachinSlot", gridArray[i], -1);
                }
            }
        }
    }
}
