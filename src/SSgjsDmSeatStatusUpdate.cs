using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Batch of seat status updates. GetList, GetSeats and getUpdateList all return the one stored
/// list, which is null until setUpdateList runs.
/// </summary>
public class SSgjsDmSeatStatusUpdate : IErrorCode, IGetList
{
	private List<SGJSSeatInfoUpdate> updateList;

	public SSgjsDmSeatStatusUpdate()
	{
	}

	/// <summary>
	/// Always 1, because no error code is stored.
	/// </summary>
	public int getErrorCode()
	{
		return 1;
	}

	public IList GetList()
	{
		return updateList;
	}

	public IList GetSeats()
	{
		return updateList;
	}

	public List<SGJSSeatInfoUpdate> getUpdateList()
	{
		return updateList;
	}

	public void setUpdateList(List<SGJSSeatInfoUpdate> updateList)
	{
		this.updateList = updateList;
	}
}
