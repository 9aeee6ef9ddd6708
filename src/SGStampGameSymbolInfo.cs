/// <summary>
/// Stamp game symbol with a multiple rate and an image id, exposed as public fields and through
/// matching getters and setters.
/// </summary>
public class SGStampGameSymbolInfo
{
	public int multipleRate;

	public string imageId;

	public SGStampGameSymbolInfo()
	{
	}

	public int getMultipleRate()
	{
		return multipleRate;
	}

	public void setMultipleRate(int multipleRate)
	{
		this.multipleRate = multipleRate;
	}

	public string getImageId()
	{
		return imageId;
	}

	public void setImageId(string imageId)
	{
		this.imageId = imageId;
	}
}
