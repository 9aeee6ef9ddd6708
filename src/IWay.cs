/*
 * Contract giving a way's count, score and screen index list.
 */
using System.Collections.Generic;

public interface IWay
{
    int getCount();
    int getScore();
    List<int> getScreenidx();
}
