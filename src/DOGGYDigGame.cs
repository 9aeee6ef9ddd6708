/*
 * Dig game result: a total score, a starting money list, a final money list and two lists of dig
 * award entries.
 */
using System.Collections.Generic;

public class DOGGYDigGame
{
    public int totalScore;

    public List<int> playerStartMoney;

    public List<int> finalDogsMoney;

    public List<DOGGYDigAwardInfo> digProcess;

    public List<DOGGYDigAwardInfo> leftHoles;
}
