/// <summary>
/// Contract for anything reporting an int error code; ISDMGameNameDoSeatResponse extends it.
/// </summary>
public interface IErrorCode
{
	int getErrorCode();
}
