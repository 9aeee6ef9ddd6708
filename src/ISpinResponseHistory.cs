/*
 * Contract giving an untyped history list and an int list of unopened entries, with the same
 * getters as IHistoryDataResponse.
 */
using System.Collections;
using System.Collections.Generic;

public interface ISpinResponseHistory
{
    IList getHistory();
    List<int> getUnopen();
}
