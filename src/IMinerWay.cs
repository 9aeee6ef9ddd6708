/*
 * Contract giving a way's count, score and screen index list; its members match IWay exactly.
 */
using System.Collections.Generic;

public interface IMinerWay
{
    int getCount();
    int getScore();
    List<int> getScreenidx();
}
