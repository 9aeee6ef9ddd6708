using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// WARSHIP reels: the symbol images of each reel, by column then row.
/// </summary>
public class WarshipSlotMachine : MonoBehaviour
{
    public CurveSlotMachine slotMachine;
    private ChildList<Image>[] m_SymbolAnims;

    public ChildList<Image>[] SymbolAnims
    {
        get
        {
            if (m_SymbolAnims == null)
            {
                m_SymbolAnims = new ChildList<Image>[slotMachine.SlotCount];
                for (int i = 0; i < m_SymbolAnims.Length; i++)
                {
                    m_SymbolAnims[i] = new ChildList<Image>(slotMachine.slots[i].rectTransform);
                }
            }
            return m_SymbolAnims;
        }
    }
}
