/// <summary>
/// One ball game symbol, made of an int type, a multiple rate and an image id. The fields are
/// public and also have matching getters and setters.
/// </summary>
public class SGBallGameSymbolInfo
{
	public int type;

	public int multipleRate;

	public string imageId;

	public SGBallGameSymbolInfo()
	{
	}

	public string getImageId()
	{
		return imageId;
	}

	public void setImageId(string imageId)
	{
		this.imageId = imageId;
	}

	public int getType()
	{
		return type;
	}

	public void setType(int type)
	{
		this.type = type;
	}

	public int getMultipleRate()
	{
		return multipleRate;
	}

	public void setMultipleRate(int multipleRate)
	{
		this.multipleRate = multipleRate;
	}
}
