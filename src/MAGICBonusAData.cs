using System;
using System.Collections.Generic;

/// <summary>

/// Protocol Message implementation of MAGICBonusAData extends DTO
/// for Hibernate and for other usage
/// </summary>

[Serializable]
public class MAGICBonusAData
{

    /// <summary>
    /// screen, wild and bonusWildIdxList all describe the same board. The wild list holds indices
    /// into that board.
    /// </summary>
    private List<int> screen;          //  盤面

    private List<int> wild;            //  盤面中的Wild idx list

    /// <summary>
    /// The board cells to cover with wild in this round.
    /// </summary>
    private List<int> bonusWildIdxList;     //  blue需覆蓋wild array

    private MAGICLineResult lineResult;          //  本次贏得Line

    public MAGICBonusAData() { }

    public List<int> getScreen() {
        return screen;
    }

    public void setScreen(List<int> screen) {
        this.screen = screen;
    }

    public MAGICLineResult getLineResult() {
        return lineResult;
    }

    public void setLineResult(MAGICLineResult lineResult) {
        this.lineResult = lineResult;
    }

    public List<int> getWild() {
        return wild;
    }

    public void setWild(List<int> wild) {
        this.wild = wild;
    }

    public List<int> getBonusWildIdxList() {
        return bonusWildIdxList;
    }

    public void setBonusWildIdxList(List<int> bonusWildIdxList) {
        this.bonusWildIdxList = bonusWildIdxList;
    }
}
