/// <summary>
/// Flag game symbol with a type, a multiple rate and an image id, readable as raw fields or through
/// getters.
/// </summary>
public class SGFlagGameSymbolInfo
{
	public int type;

	public int multipleRate;

	public string imageId;

	public SGFlagGameSymbolInfo()
	{
	}

	public int getType()
	{
		return type;
	}

	public void setType(int type)
	{
		this.type = type;
	}

	public string getImageId()
	{
		return imageId;
	}

	public void setImageId(string imageId)
	{
		this.imageId = imageId;
	}

	public int getMultipleRate()
	{
		return multipleRate;
	}

	public void setMultipleRate(int multipleRate)
	{
		this.multipleRate = multipleRate;
	}

	/// <summary>
	/// Casts the stored int to SGFlagGameSymbolType with no range check, so a value with no named
	/// member comes back as that bare number.
	/// </summary>
	public SGFlagGameSymbolType getFlagType()
	{
		return (SGFlagGameSymbolType)type;
	}
}
