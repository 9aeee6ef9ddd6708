/*
 * Holds a seat's hall type, seat id, machine id and an MGDHSimpleHistoryData, and answers the
 * ISeatInfoHistory queries from that history. Each query reads the wrapped data object and returns
 * a fixed default when no data is set, so callers can query before setData. Copy here accepts
 * another history but changes nothing.
 */
using System.Collections.Generic;

public class MGDHDMSimpleHistoryData : ISeatInfoHistory
{
    private string halltype;
    private string seatid;
    private int machineid;
    private MGDHSimpleHistoryData data;
    public MGDHSimpleHistoryData getData()
    {
        return data;
    }

    public void setData(MGDHSimpleHistoryData data)
    {
        this.data = data;
    }
    public string getSeatid()
    {
        return seatid;
    }

    public void setSeatid(string seatid)
    {
        this.seatid = seatid;
    }

    public int getMachineid()
    {
        return machineid;
    }

    public void setMachineid(int machineid)
    {
        this.machineid = machineid;
    }


    public string getHalltype()
    {
        return halltype;
    }

    public void setHalltype(string halltype)
    {
        this.halltype = halltype;
    }

    /// <summary>
    /// Returns an empty list when data is null, as the two methods below also fall back to
    /// defaults.
    /// </summary>
    public List<int> getUnopenlist()
    {
        if (data == null)
        {
            return new List<int>();
        }
        // Returns the stored list itself, so changes made by the caller reach data.
        return data.mgdh_history;
    }
    public int GetUnbonusCount()
    {
        if (data == null)
        {
            return 0;
        }
        return data.unopen_mgdh_round;
    }


    public List<int> GetHistorysCount()
    {
        List<int> temp = null;
        if (data == null)
        {
            // With no data the result is a single zero, so both branches leave a last entry that
            // can be read as the top round.
            temp = new List<int>(new int[1] { 0 });
        }
        else
        {
            // A copy is made before appending, so the stored mgdh_history is not lengthened; for
            // history [3, 7] and top round 12 the result is [3, 7, 12].
            temp = new List<int>(data.mgdh_history);
            temp.Add(data.mgdh_top_round);
        }

        return temp;
    }

    public void Copy(ISeatInfoHistory history)
    {

    }
}
