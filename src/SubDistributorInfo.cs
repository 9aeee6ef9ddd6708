/*
 * Record for one sub-distributor: name, player id, level, invite code count, a level-up and a
 * designated-level commission, a modify flag with modified values for both commissions, and a used
 * count. Every field is private and is read and written only through its own getter and setter.
 * Nothing is derived or checked between the fields.
 */
using System;

public class SubDistributorInfo
{
    private String name;
    private String playerId;
    private int level;
    private int invteCodeCount;
    /// <summary>
    /// The two commission values and their modify counterparts are plain ints, stored as given with
    /// no range checks.
    /// </summary>
    private int levelUpMoneyComm;
    private int designatedLeveMoneyComm;
    /// <summary>
    /// Its accessors are named getisModify and setModify, unlike the get/set naming of the other
    /// fields.
    /// </summary>
    private Boolean isModify;
    private int modifyLevelUpMoneyComm;
    private int modifyDesignatedLeveMoneyComm;
    private int usedCount;

    public SubDistributorInfo()
    {
    }

    public String getName()
    {
        return name;
    }
    public void setName(String name)
    {
        this.name = name;
    }
    public int getLevel()
    {
        return level;
    }
    public void setLevel(int level)
    {
        this.level = level;
    }
    public int getInvteCodeCount()
    {
        return invteCodeCount;
    }
    public void setInvteCodeCount(int invteCodeCount)
    {
        this.invteCodeCount = invteCodeCount;
    }
    public int getLevelUpMoneyComm()
    {
        return levelUpMoneyComm;
    }
    public void setLevelUpMoneyComm(int levelUpMoneyComm)
    {
        this.levelUpMoneyComm = levelUpMoneyComm;
    }
    public int getDesignatedLeveMoneyComm()
    {
        return designatedLeveMoneyComm;
    }
    public void setDesignatedLeveMoneyComm(int designatedLeveMoneyComm)
    {
        this.designatedLeveMoneyComm = designatedLeveMoneyComm;
    }
    public Boolean getisModify()
    {
        return isModify;
    }
    public void setModify(Boolean isModify)
    {
        this.isModify = isModify;
    }
    public int getModifyLevelUpMoneyComm()
    {
        return modifyLevelUpMoneyComm;
    }
    public void setModifyLevelUpMoneyComm(int modifyLevelUpMoneyComm)
    {
        this.modifyLevelUpMoneyComm = modifyLevelUpMoneyComm;
    }
    public int getModifyDesignatedLeveMoneyComm()
    {
        return modifyDesignatedLeveMoneyComm;
    }
    public void setModifyDesignatedLeveMoneyComm(int modifyDesignatedLeveMoneyComm)
    {
        this.modifyDesignatedLeveMoneyComm = modifyDesignatedLeveMoneyComm;
    }
    public int getUsedCount()
    {
        return usedCount;
    }
    public void setUsedCount(int usedCount)
    {
        this.usedCount = usedCount;
    }

    public String getPlayerId()
    {
        return playerId;
    }
    public void setPlayerId(String playerId)
    {
        this.playerId = playerId;
    }
}
