/*
 * One stage's contract: its index, a screen as an array of int stacks, and an untyped list of
 * ways.
 */
using System.Collections.Generic;
public interface IFarmStage
{
    int getStageIndex();
    Stack<int>[] getScreen();
    System.Collections.IList getWays();
}
