using System;
using System.Collections.Generic;

/// <summary>

/// Protocol Message implementation of MAGICBonusCResult extends DTO
/// for Hibernate and for other usage
/// </summary>

[Serializable]
public class MAGICBonusCResult
{

    /// <summary>
    /// One pick step: the chosen amount plus the amounts not chosen.
    /// </summary>
    private int selectMoney;       //  選中金額

    private List<int> otherMoneys;       //  未選中金額


    public MAGICBonusCResult() { }

    public int getSelectMoney() {
        return selectMoney;
    }

    public void setSelectMoney(int selectMoney) {
        this.selectMoney = selectMoney;
    }

    public List<int> getOtherMoneys() {
        return otherMoneys;
    }

    public void setOtherMoneys(List<int> otherMoneys) {
        this.otherMoneys = otherMoneys;
    }
}
