/*
 * Holds a snapshot made of two int lists (handpai, dropai), a list of int groups (chibongun) with
 * a matching list of types, four flags and a donden value, all set and read through plain
 * accessors. ResetChibongun is the only member with logic; it reorders each chibongun group in
 * place.
 */
using System;
using System.Collections.Generic;

public class MGDHGameRollBackData
{

    private List<int> handpai;
    private List<int> dropai;
    private List<List<int>> chibongun;
    private List<int> chibonguntype;

    private bool hasRichTing;

    private bool isrich;
    private bool isting;
    private bool ishu;
    private int donden;

    public List<List<int>> getChibongun()
    {
        return chibongun;
    }

    public void setChibongun(List<List<int>> chibongun)
    {
        this.chibongun = chibongun;
    }

    /// <summary>
    /// Each group of three or more is reordered in place: the last entry is taken out, the rest
    /// sorted ascending, and the taken entry put back at index 1. For [5, 3, 4] that gives [3, 4,
    /// 5], and for [7, 8, 6] it gives [7, 6, 8]. Null groups, groups shorter than three and a null
    /// chibongun are left as they are.
    /// </summary>
    public void ResetChibongun()
    {
        if (chibongun != null)
        {
            foreach (List<int> chi in chibongun)
            {
                if (chi != null && chi.Count >= 3)
                {
                    int lastIndex = chi.Count - 1;
                    int lastValue = chi[lastIndex];
                    // Because the lists are changed in place, anyone holding them from
                    // getChibongun sees the new order, and a second call is not a no-op: [3, 4, 5]
                    // becomes [3, 5, 4].
                    chi.RemoveAt(lastIndex);
                    chi.Sort();
                    chi.Insert(1, lastValue);
                }
            }
        }

    }


    public List<int> getChibonguntype()
    {
        return chibonguntype;
    }

    public void setChibonguntype(List<int> chibonguntype)
    {
        this.chibonguntype = chibonguntype;
    }


    public List<int> getHandpai()
    {
        return handpai;
    }

    public void setHandpai(List<int> handpai)
    {
        this.handpai = handpai;
    }

    public List<int> getDropai()
    {
        return dropai;
    }

    public void setDropai(List<int> dropai)
    {
        this.dropai = dropai;
    }

    public bool isHasRichTing()
    {
        return hasRichTing;
    }

    public void setHasRichTing(bool hasRichTing)
    {
        this.hasRichTing = hasRichTing;
    }

    public bool isRich()
    {
        return isrich;
    }

    public void setRich(bool isRich)
    {
        this.isrich = isRich;
    }

    public bool isTing()
    {
        return isting;
    }

    public void setTing(bool isTing)
    {
        this.isting = isTing;
    }

    public bool isHu()
    {
        return ishu;
    }

    public void setHu(bool isHu)
    {
        this.ishu = isHu;
    }

    public int getDonden()
    {
        return donden;
    }

    public void setDonden(int donden)
    {
        this.donden = donden;
    }
}
