/*
 * Same members as IFarmStage, plus getScreenList returning the screen as a List<int>.
 */
using System.Collections.Generic;
public interface IMinerStage
{
    int getStageIndex();
    Stack<int>[] getScreen();
    List<int> getScreenList();
    System.Collections.IList getWays();
}
