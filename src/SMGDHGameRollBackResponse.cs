/*
 * Holds saved state for resuming an MGDH game: player and robot data, bopai tiles, the tile to
 * resume from, the truner counter, the current and previous state strings, end-of-game haidi and
 * hupai data, PK money and bet count, called melds with their kinds, and the hu, rich-ting and MG
 * flags with an mgLevel. Every member is a passive field with a getter and setter; no method
 * derives or checks anything. Accessor naming is mixed (GetmgLevel, IsMG, GetisHu, GetisRichting
 * beside the getX forms), so callers must use each name exactly.
 */
using System.Collections.Generic;

using UnityEngine;

public class SMGDHGameRollBackResponse
{
    /// <summary>
    /// Player and robot data are held by reference and are null until their setters run.
    /// </summary>
    private MGDHGameRollBackData player;        // 玩家数据

    private MGDHGameRollBackData robot;         // 电脑对手数据

    private List<int> bopai;                    // 博牌ID

    private int usePaiID;                       // 当前牌ID，标记从此牌继续开始

    /// <summary>
    /// Parity carries meaning according to the note, but nothing here computes it; callers read it
    /// with something like truner % 2.
    /// </summary>
    private int truner;                         // 重要因素轮次，奇数父类1回合，偶数子类1回合

    // 以下三个状态，表示当前牌信息。游戏断线之后，由于当前牌只有一张，所以暂时不去记录上传过程中的pre和now状态，默认服务器当前牌是常状态 Now
    private string nowstat;                     // 当前状态

    /// <summary>
    /// Both state strings are stored as given, and no set of allowed values is checked here.
    /// </summary>
    private string prevstat;                    // 前一个状态

    // 以下3个，是游戏结束时获得的数据
    private List<int> haidaiList;               // 海底牌
    /// <summary>
    /// These three end-of-game ints default to 0 until set, as in SMGDHGameHaiDiLaoYueResponse.
    /// </summary>
    private int hupai;                          // 胡牌
    private int hupaiIndex;                     // 胡牌指针
    private int hupaiType;                      // 胡牌类型

    /// <summary>
    /// pkmoney is a long and betcount an int, and neither setter rejects negatives.
    /// </summary>
    private long pkmoney;
    private int betcount;

    // 吃碰杠
    private List<List<int>> doChibongun;
    // 吃碰杠种类
    private List<int> doChibonguntype;
    // 和牌
    private bool isHu;
    // 立直
    private bool isRichting;
    //满贯状态
    private bool isMG;
    //满贯类型
    private int mgLevel;

    private int errorCode;      // 错误码

    public SMGDHGameRollBackResponse()
    {
    }

    /// <summary>
    /// No link to isMG is enforced, so a level can be stored while isMG is false.
    /// </summary>
    public int GetmgLevel()
    {
        return mgLevel;
    }

    public void setmgLevel(int iMgLevel)
    {
        mgLevel = iMgLevel;
    }

    public bool IsMG()
    {
        return isMG;
    }

    public void setMG(bool isMG)
    {
        this.isMG = isMG;
    }

    public List<int> getDoChibonguntype()
    {
        return this.doChibonguntype;
    }

    public void setDoChibonguntype(List<int> doChibonguntype)
    {
        this.doChibonguntype = doChibonguntype;
    }

    public bool GetisHu()
    {
        return this.isHu;
    }

    public void setHu(bool isHu)
    {
        this.isHu = isHu;
    }

    public bool GetisRichting()
    {
        return this.isRichting;
    }

    public void setRichting(bool isRichting)
    {
        this.isRichting = isRichting;
    }

    /// <summary>
    /// Stored separately from doChibonguntype, and nothing checks that the two lists match.
    /// </summary>
    public List<List<int>> getDoChibongun()
    {
        return this.doChibongun;
    }

    public void setDoChibongun(List<List<int>> doChibongun)
    {
        this.doChibongun = doChibongun;
    }

    public int getBetcount()
    {
        return this.betcount;
    }

    public void setBetcount(int betcount)
    {
        this.betcount = betcount;
    }

    public long getPkmoney()
    {
        return pkmoney;
    }

    public void setPkmoney(long pkmoney)
    {
        this.pkmoney = pkmoney;
    }

    public MGDHGameRollBackData getPlayer()
    {
        return this.player;
    }

    public void setPlayer(MGDHGameRollBackData player)
    {
        this.player = player;
    }

    public MGDHGameRollBackData getRobot()
    {
        return this.robot;
    }

    public void setRobot(MGDHGameRollBackData robot)
    {
        this.robot = robot;
    }

    public List<int> getBopai()
    {
        return this.bopai;
    }

    public void setBopai(List<int> bopai)
    {
        this.bopai = bopai;
    }

    public int getUsePaiID()
    {
        return this.usePaiID;
    }

    public void setUsePaiID(int usePaiID)
    {
        this.usePaiID = usePaiID;
    }

    public int getTruner()
    {
        return this.truner;
    }

    public void setTruner(int truner)
    {
        this.truner = truner;
    }

    public string getNowstat()
    {
        return this.nowstat;
    }

    public void setNowstat(string nowstat)
    {
        this.nowstat = nowstat;
    }

    public string getPrevstat()
    {
        return this.prevstat;
    }

    public void setPrevstat(string prevstat)
    {
        this.prevstat = prevstat;
    }

    public List<int> getHaidaiList()
    {
        return this.haidaiList;
    }

    public void setHaidaiList(List<int> haidaiList)
    {
        this.haidaiList = haidaiList;
    }

    public int getHupai()
    {
        return this.hupai;
    }

    public void setHupai(int hupai)
    {
        this.hupai = hupai;
    }

    public int getHupaiIndex()
    {
        return this.hupaiIndex;
    }

    public void setHupaiIndex(int hupaiIndex)
    {
        this.hupaiIndex = hupaiIndex;
    }

    public int getHupaiType()
    {
        return this.hupaiType;
    }

    public void setHupaiType(int hupaiType)
    {
        this.hupaiType = hupaiType;
    }

    public int getErrorCode()
    {
        return this.errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }
}
