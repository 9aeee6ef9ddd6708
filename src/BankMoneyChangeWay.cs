/*
 * Pairs an integer id with a description, both readable and writable through get and set methods.
 * The constructor is private, so only code inside this class can create instances.
 */
using System;

public class BankMoneyChangeWay
{
    #region Attribute
    private int id;
    private String desc;
    #endregion

    #region BankMoneyChangeWay
    private BankMoneyChangeWay(int id, String desc)
    {
        this.id = id;
        this.desc = desc;
    }
    #endregion

    #region Method
    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    public String getDesc()
    {
        return desc;
    }

    public void setDesc(String desc)
    {
        this.desc = desc;
    }
    #endregion
}
