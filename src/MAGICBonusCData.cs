/*
 * Holds the outcome of the C bonus round: a list of MAGICBonusCResult rounds, the chosen
 * MAGICBonusCFinalResult, the other final options and a running total score. The chosen and other
 * final values live in fields named Select and OtherList, but they are reached through
 * getFinalSelect/setFinalSelect and getFinalOtherList/setFinalOtherList, so a search by field name
 * misses the accessors.
 */
using System;
using System.Collections.Generic;

/// <summary>

/// Protocol Message implementation of MAGICBonusCData extends DTO
/// for Hibernate and for other usage
/// </summary>

[Serializable]
public class MAGICBonusCData
{

    private List<MAGICBonusCResult> resultList;          //  結果集

    private MAGICBonusCFinalResult Select;       //  Double金額

    private List<MAGICBonusCFinalResult> OtherList;      //  其他倍率List

    private int totalScore;          //  Client本輪累積贏分

    public MAGICBonusCData() { }

    public List<MAGICBonusCResult> getResultList() {
        return resultList;
    }

    public void setResultList(List<MAGICBonusCResult> resultList) {
        this.resultList = resultList;
    }

    public MAGICBonusCFinalResult getFinalSelect() {
        return Select;
    }

    public void setFinalSelect(MAGICBonusCFinalResult Select) {
        this.Select = Select;
    }

    public List<MAGICBonusCFinalResult> getFinalOtherList() {
        return OtherList;
    }

    public void setFinalOtherList(List<MAGICBonusCFinalResult> OtherList) {
        this.OtherList = OtherList;
    }

    public int getTotalScore() {
        return totalScore;
    }

    public void setTotalScore(int totalScore) {
        this.totalScore = totalScore;
    }
}
