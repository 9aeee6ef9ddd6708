using System;

/// <summary>

/// Protocol Message implementation of MAGICBonusCFinalResult extends DTO
/// for Hibernate and for other usage
/// </summary>

[Serializable]
public class MAGICBonusCFinalResult
{

    /// <summary>
    /// When true, value is a multiplier; when false, value is an amount shown as it is.
    /// </summary>
    private bool multiple;       //  是否為倍率

    private int value;           //  顯示value

    public MAGICBonusCFinalResult() { }

    public bool isMultiple() {
        return multiple;
    }

    public void setMultiple(bool multiple) {
        this.multiple = multiple;
    }

    public int getValue() {
        return value;
    }

    public void setValue(int value) {
        this.value = value;
    }
}
