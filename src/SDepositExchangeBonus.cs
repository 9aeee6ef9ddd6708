/*
 * One bonus option in a deposit exchange product: a gold coin amount and two flags, available and
 * checked, all zero or false until set.
 */
using System;

public class SDepositExchangeBonus
{
    private int goldCoin;
    private Boolean isAvailable;//活動狀態  是否开启
    private Boolean isChecked;//选择状态 是否选择了此充值金额

    public SDepositExchangeBonus()
    {

    }

    public int getGoldCoin()
    {
        return goldCoin;
    }

    public void setGoldCoin(int goldCoin)
    {
        this.goldCoin = goldCoin;
    }

    public Boolean IsAvailable()
    {
        return isAvailable;
    }

    public void setAvailable(Boolean isAvailable)
    {
        this.isAvailable = isAvailable;
    }

    //是否被选中
    public Boolean IsChecked()
    {
        return isChecked;
    }

    public void setChecked(Boolean isChecked)
    {
        this.isChecked = isChecked;
    }
}
