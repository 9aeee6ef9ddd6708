/*
 * Describes a card-ticket exchange reply and the serializable entries it lists.
 * CardNumberInfoResponse has only public fields, so callers read and fill them directly. Each
 * CardNumberSetting keeps its fields private behind get/set pairs: an int type, a name, cash and
 * gold costs held as long, and an int ticket count.
 */
using System;
using System.Collections.Generic;

public class CardNumberInfoResponse
{
    public List<CardNumberSetting> cardNumberList; //可兌換次數
    public List<int> month2List;   //整個月的限定次數 == 2次 日期
    /// <summary>
    /// Stays 0 when never assigned, because int fields default to zero.
    /// </summary>
    public int errorCode;
}


[Serializable]
public class CardNumberSetting
{
    private int type;
    private string name;
    private long cashConsumption;//現金
    private long goldConsumption;//金幣
    private int ticketNumber;    //次數
    public int getType()
    {
        return type;
    }
    public void setType(int type)
    {
        this.type = type;
    }

    public string getName()
    {
        return name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public long getCashConsumption()
    {
        return cashConsumption;
    }

    public void setCashConsumption(long cashConsumption)
    {
        this.cashConsumption = cashConsumption;
    }

    public long getGoldConsumption()
    {
        return goldConsumption;
    }

    public void setGoldConsumption(long goldConsumption)
    {
        this.goldConsumption = goldConsumption;
    }

    public int getTicketNumber()
    {
        return ticketNumber;
    }

    public void setTicketNumber(int ticketNumber)
    {
        this.ticketNumber = ticketNumber;
    }
}
