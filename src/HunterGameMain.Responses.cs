public partial class HunterGameMain
{
    /// <summary>
    /// A spin reply supplies results, score, error code, wheel bet money and unfull data.
    /// </summary>
    public interface ISpinResponse : ISlot.IGetRessultQueue, ISlot.IGetScore, IErrorCode, ISlot.IGetWheelBetMoney, ISlot.IGetUnfull
    {
    }

    /// <summary>
    /// A seat reply adds the bet count and lacks a score and error code.
    /// </summary>
    public interface ISeatResponse : ISlot.IGetRessultQueue, ISlot.IGetUnfull, ISlot.IGetBetCount, ISlot.IGetWheelBetMoney
    {
    }
}
