/*
 * Contract exposing a seat history's int lists, counts and machine id, with Copy taking values
 * from another ISeatInfoHistory.
 */
using System.Collections.Generic;

public interface ISeatInfoHistory
{
    List<int> getUnopenlist();
    int GetUnbonusCount();
    List<int> GetHistorysCount();
    int getMachineid();

    void Copy(ISeatInfoHistory history);
}
