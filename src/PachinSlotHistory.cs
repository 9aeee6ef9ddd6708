using UnityEngine;

/// <summary>
/// Pachislot panel of the seat detail, holding its PachinSlotHistoryItem rows.
/// </summary>
public class PachinSlotHistory : MonoBehaviour
{
    public PachinSlotHistoryItem[] items;
}
