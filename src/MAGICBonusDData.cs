using System;
using System.Collections.Generic;

/// <summary>

/// Protocol Message implementation of MAGICBonusDData extends DTO
/// for Hibernate and for other usage
/// </summary>

[Serializable]
public class MAGICBonusDData
{

    /// <summary>
    /// Entry i of multipleList pairs with entry i of resultList, one pair per round.
    /// </summary>
    private List<int> multipleList;      //  五輪倍數

    private List<int> resultList;        //  五輪贏分結果

    private int totalScore;           //  Client本輪累積贏分

    public MAGICBonusDData() { }


    public List<int> getMultipleList() {
        return multipleList;
    }

    public void setMultipleList(List<int> multipleList) {
        this.multipleList = multipleList;
    }

    public int getTotalScore() {
        return totalScore;
    }

    public void setTotalScore(int totalScore) {
        this.totalScore = totalScore;
    }

    public List<int> getResultList() {
        return resultList;
    }

    public void setResultList(List<int> resultList) {
        this.resultList = resultList;
    }
}
