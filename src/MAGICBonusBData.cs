using System;
using System.Collections.Generic;

/// <summary>

/// Protocol Message implementation of MAGICBonusBData extends DTO
/// for Hibernate and for other usage
/// </summary>

[Serializable]
public class MAGICBonusBData
{

    /// <summary>
    /// The chosen amount. otherMoneys holds the amounts left unchosen.
    /// </summary>
    private int selectMoney;       //  選中金額

    private List<int> otherMoneys;       //  未選中金額

    /// <summary>
    /// The running total for the round as the client shows it.
    /// </summary>
    private int totalScore;          //  Client本輪累積贏分

    public MAGICBonusBData() { }

    public List<int> getOtherMoneys() {
        return otherMoneys;
    }

    public void setOtherMoneys(List<int> otherMoneys) {
        this.otherMoneys = otherMoneys;
    }

    public int getTotalScore() {
        return totalScore;
    }

    public void setTotalScore(int totalScore) {
        this.totalScore = totalScore;
    }

    public int getSelectMoney() {
        return selectMoney;
    }

    public void setSelectMoney(int selectMoney) {
        this.selectMoney = selectMoney;
    }
}
