/// <summary>
/// Seat reply contract adding target module id, seat id and machine id to IErrorCode's error code.
/// </summary>
public interface ISDMGameNameDoSeatResponse : IErrorCode
{
    string getTargeModuleID();
    string getSeatID();
    int getMachineid();
}
