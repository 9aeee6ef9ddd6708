using System;

/// <summary>

/// Protocol Message implementation of MAGICOption extends <see cref="SlotOptionBase"/>
/// for Hibernate and for other usage
/// </summary>

[Serializable]
public class MAGICOption : SlotOptionBase
{

    /// <summary>
    /// Has no fields of its own; every setting comes from SlotOptionBase.
    /// </summary>
    public MAGICOption() { }
}
