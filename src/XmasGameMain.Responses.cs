/*
 * Declares the interfaces that spin and seat replies are cast to. A spin reply also exposes score,
 * way results, an error code, history and two cover getters.
 */
using System.Collections.Generic;

public partial class XmasGameMain
{
    public interface ISpinResponse : ISlot.IGetRessult<List<int>>, ISlot.IGetWayResult,
        ISlot.IGetScore, IErrorCode, ISpinResponseHistory, ISlot.IGetUnfull
    {
        ISlot.IGetCover<List<int>> GetCover();

        ISlot.IGetCover<List<int>> GetMestoryCover();
    }

    public interface ISeatResponse : ISlot.IGetRessult<List<int>>, ISlot.IGetUnfull
    {
    }
}
