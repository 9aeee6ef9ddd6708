/*
 * One deposit product: its purchase id, the list of bonus options it offers, a cycle limit with a
 * current cycle count, and a final gift item with its amount. All fields are set and read directly
 * through accessor pairs, with nothing derived between them.
 */
using System;
using System.Collections.Generic;

public class SDepositExchangeProduct
{
    private String purchaseID;
    private List<SDepositExchangeBonus> bonusList;
    private int limitCycles;//限制次数  -1 为无限制
    private int currentCycles;//剩餘次數
    private String finalGiftItem;//最終次 獎勵道具
    private int finalGiftItemAmount;//领取到10次 获得的道具数量

    public SDepositExchangeProduct()
    {

    }

    public String getPurchaseID()
    {
        return purchaseID;
    }
    public void setPurchaseID(String purchaseID)
    {
        this.purchaseID = purchaseID;
    }
    /// <summary>
    /// Returns the stored list itself, so a caller's change, such as toggling a bonus's checked
    /// flag, is seen by every holder of this product.
    /// </summary>
    public List<SDepositExchangeBonus> getBonusList()
    {
        return bonusList;
    }
    public void setBonusList(List<SDepositExchangeBonus> bonusList)
    {
        this.bonusList = bonusList;
    }
    public int getLimitCycles()
    {
        return limitCycles;
    }
    public void setLimitCycles(int limitCycles)
    {
        this.limitCycles = limitCycles;
    }
    public int getCurrentCycles()
    {
        return currentCycles;
    }
    public void setCurrentCycles(int currentCycles)
    {
        this.currentCycles = currentCycles;
    }
    public String getFinalGiftItem()
    {
        return finalGiftItem;
    }
    public void setFinalGiftItem(String finalGiftItem)
    {
        this.finalGiftItem = finalGiftItem;
    }
    public int getFinalGiftItemAmount()
    {
        return finalGiftItemAmount;
    }
    public void setFinalGiftItemAmount(int finalGiftItemAmount)
    {
        this.finalGiftItemAmount = finalGiftItemAmount;
    }
}
