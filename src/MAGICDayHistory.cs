using System;

/// <summary>
/// Protocol Message implementation of MAGICDayHistory for Hibernate and for others usage
/// </summary>
[Serializable]
public class MAGICDayHistory : SlotHistoryBase
{
    /// <summary>
    /// Adds nothing of its own; every history field comes from SlotHistoryBase.
    /// </summary>
    public MAGICDayHistory()
    {
    }
}
