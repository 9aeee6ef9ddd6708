/// <summary>
/// Wraps one SimpleKeepData together with an isGo flag, read through bIsGo and written through
/// setGo.
/// </summary>
public class CPlayerModifyOfflineKeepDataRequest
{
	private bool isGo;

	private SimpleKeepData data;

	public SimpleKeepData getData()
	{
		return data;
	}

	public void setData(SimpleKeepData data)
	{
		this.data = data;
	}

	public bool bIsGo()
	{
		return isGo;
	}

	public void setGo(bool isGo)
	{
		this.isGo = isGo;
	}
}
