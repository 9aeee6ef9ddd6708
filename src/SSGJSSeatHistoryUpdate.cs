using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Batch of seat history updates, available typed through getUpdateList and untyped through
/// IGetList's GetList, both over the same list.
/// </summary>
public class SSGJSSeatHistoryUpdate : IGetList, IErrorCode
{
	private List<SGJSUpdateSeatHistoryToClient> updateList;

	public SSGJSSeatHistoryUpdate()
	{
	}

	/// <summary>
	/// Always reports 1, because no error code is stored.
	/// </summary>
	public int getErrorCode()
	{
		return 1;
	}

	public IList GetList()
	{
		return updateList;
	}

	public List<SGJSUpdateSeatHistoryToClient> getUpdateList()
	{
		return updateList;
	}

	public void setUpdateList(List<SGJSUpdateSeatHistoryToClient> updateList)
	{
		this.updateList = updateList;
	}
}
