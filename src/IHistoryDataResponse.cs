/*
 * History reply contract with getters and setters for an int list of unopened entries and an
 * untyped history list, plus a parameterless setHistoryReverse.
 */
using System.Collections;
using System.Collections.Generic;

public interface IHistoryDataResponse
{
    List<int> getUnopen();
    IList getHistory();
    void setUnopen(List<int> obj);
    void setHistory(IList obj);
    void setHistoryReverse();
}
