/*
 * Seat reply type combining ISlot's int-list result and unfull check.
 */
using System.Collections.Generic;

public partial class DoggyGameMain
{
    public interface ISeatResponse : ISlot.IGetRessult<List<int>>, ISlot.IGetUnfull
    {
    }
}
