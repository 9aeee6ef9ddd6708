/*
 * Holds the result fields of a buy-fee bank call and exposes part of them through IBankResponse:
 * cash point, VIP level and experience, error code, and buyFeeEndTime as the end time. The
 * interface methods are implemented explicitly, so they can only be called through an
 * IBankResponse reference.
 */
using System;
using Protocol;

public class BankBuyFeeResponse : IBankResponse
{
    #region Attribute
    public long accountCashPoint;
    public String goldCoin;
    public String bankGold;
    public int vip;
    public long vipExp;
    public long buyFeeEndTime;
    public long disableTime;
    public int errorTimes;
    public int errorCode;
    #endregion

    #region BankBuyFeeResponse
    public BankBuyFeeResponse()
    {

    }
    #endregion

    #region IBankResponse 成員

    long IBankResponse.GetAccountCashPoint()
    {
        return this.accountCashPoint;
    }

    long IBankResponse.GetEndTime()
    {
        return this.buyFeeEndTime;
    }

    int IBankResponse.GetErrorCode()
    {
        return this.errorCode;
    }

    int IBankResponse.GetVip()
    {
        return this.vip;
    }

    long IBankResponse.GetVipExp()
    {
        return this.vipExp;
    }
    #endregion
}
