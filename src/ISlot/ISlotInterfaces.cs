/*
 * Small interfaces through which slot code exposes spin data: bet count, reel cover indexes, line
 * and way win results, a result sequence, a score, an unfull count and per-wheel bet amounts. Line
 * and way results each pair a total score with a list of entries. Each entry gives a count, a
 * score and screen indexes.
 */
using System.Collections;
using System.Collections.Generic;

namespace ISlot
{
    public interface IGetBetCount
    {
        int getBetCount();
    }

    /// <summary>
    /// T must be IEnumerable, so GetCoverIdx returns an enumerable collection of indexes.
    /// </summary>
    public interface IGetCover<T> where T : IEnumerable
    {
        int GetID();
        T GetCoverIdx();
    }

    public interface IGetLineResult
    {
        ILineResult getLineResult();
    }

    public interface IGetRessultQueue
    {
        Queue<int> GetResult();
    }

    public interface IGetRessult<T> where T : IEnumerable
    {
        T GetResult();
    }

    public interface IGetScore
    {
        /// <summary>
        /// Unlike the other score getters here, this one returns a string.
        /// </summary>
        string getScore();
    }

    public interface IGetUnfull
    {
        int getUnfull();
    }

    public interface IGetWayResult
    {
        IWayResult getWayResult();
    }

    public interface IGetWheelBetMoney
    {
        List<int> getWheelBetMoney();
    }

    public interface ILine
    {
        int getCount();
        int getScore();
        List<int> GetScreenIdx();
    }

    public interface ILineResult
    {
        int getScore();
        List<ILine> getLines();
    }

    public interface IWay
    {
        int getCount();
        int getScore();
        List<int> GetScreenIdx();
    }

    public interface IWayResult
    {
        int getScore();
        List<IWay> getWays();
    }
}
