/*
 * Holds the values for one VIP level: the experience needed, a player level, machine keep limits
 * and group limits. Each value has a getter and a setter, nothing is checked on set, and a new
 * instance starts with every value at zero.
 */
using UnityEngine;
using AMF;

public class VIPLevelUpInfo
{
    private int level;
    private long needExp;
    private int playerlv;
    private int keepMachineCount;
    private int keepMachineTime;
    private int keepMachineTimeOffLine;
    private int maxCreateGroupCount;
    private int maxGroupMemberCount;
    private int maxPrivateCreateGroupCount;
    private int maxPrivateGroupMemberCount;

    public VIPLevelUpInfo()
    {

    }

    public int getLevel()
    {
        return level;
    }

    public void setLevel(int VIPlevel)
    {
        level = VIPlevel;
    }

    /// <summary>
    /// Returns the player level stored by setRealLevel, which is kept separate from the VIP level
    /// returned by getLevel.
    /// </summary>
    public int getRealLevel()
    {
        return playerlv;
    }

    public void setRealLevel(int level)
    {
        playerlv = level;
    }

    /// <summary>
    /// needExp is a long, so experience totals beyond the int range are kept whole.
    /// </summary>
    public long getNeedExp()
    {
        return needExp;
    }

    public void setNeedExp(long needExp)
    {
        this.needExp = needExp;
    }



    public int getKeepMachineCount()
    {
        return keepMachineCount;
    }

    public void setKeepMachineCount(int keepMachineCount)
    {
        this.keepMachineCount = keepMachineCount;
    }

    public int getKeepMachineTime()
    {
        return keepMachineTime;
    }

    public void setKeepMachineTime(int keepMachineTime)
    {
        this.keepMachineTime = keepMachineTime;
    }

    public int getKeepMachineTimeOffLine()
    {
        return keepMachineTimeOffLine;
    }

    public void setKeepMachineTimeOffLine(int keepMachineTimeOffLine)
    {
        this.keepMachineTimeOffLine = keepMachineTimeOffLine;
    }

    public int getMaxCreateGroupCount()
    {
        return maxCreateGroupCount;
    }

    public void setMaxCreateGroupCount(int maxCreateGroupCount)
    {
        this.maxCreateGroupCount = maxCreateGroupCount;
    }

    public int getMaxGroupMemberCount()
    {
        return maxGroupMemberCount;
    }

    public void setMaxGroupMemberCount(int maxGroupMemberCount)
    {
        this.maxGroupMemberCount = maxGroupMemberCount;
    }

    public int getMaxPrivateCreateGroupCount()
    {
        return maxPrivateCreateGroupCount;
    }

    public void setMaxPrivateCreateGroupCount(int maxPrivateCreateGroupCount)
    {
        this.maxPrivateCreateGroupCount = maxPrivateCreateGroupCount;
    }

    public int getMaxPrivateGroupMemberCount()
    {
        return maxPrivateGroupMemberCount;
    }

    /// <summary>
    /// Sets the value read by getMaxPrivateGroupMemberCount; the setter name drops the Max prefix.
    /// </summary>
    public void setPrivateGroupMemberCount(int maxPrivateGroupMemberCount)
    {
        this.maxPrivateGroupMemberCount = maxPrivateGroupMemberCount;
    }
}
