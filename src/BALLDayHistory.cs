/*
 * Serializable history entry adding nothing to SlotHistoryBase; history lists in the responses use
 * it as their element type.
 */
using System;

[Serializable]
public class BALLDayHistory : SlotHistoryBase
{
}
