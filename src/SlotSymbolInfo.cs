/// <summary>
/// Reel symbol definition made of an id, an image id and a wild flag, as public fields with
/// matching getters and setters.
/// </summary>
public class SlotSymbolInfo
{
	public string id;

	public string imageId;

	public bool wild;

	public SlotSymbolInfo()
	{
	}

	public string getId()
	{
		return id;
	}

	public void setId(string id)
	{
		this.id = id;
	}

	public string getImageId()
	{
		return imageId;
	}

	public void setImageId(string imageId)
	{
		this.imageId = imageId;
	}

	public bool isWild()
	{
		return wild;
	}

	public void setWild(bool wild)
	{
		this.wild = wild;
	}
}
