/*
 * The interfaces a Monster spin reply and a seat reply must implement.
 */
using System.Collections.Generic;

public partial class MonsterGameMain
{
    public interface ISpinResponse : ISlot.IGetRessult<List<int>>, ISlot.IGetLineResult, ISlot.IGetScore, IErrorCode, ISpinResponseHistory, ISlot.IGetUnfull
    {
    }

    public interface ISeatResponse : ISlot.IGetRessult<List<int>>, ISlot.IGetUnfull
    {
    }
}
