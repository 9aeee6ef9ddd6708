/// <summary>
/// Extends ItemBasic with an animationId string.
/// </summary>
public class ItemAnimationCard : ItemBasic
{
	private string animationId;

	/// <summary>
	/// Copies the basic fields from an existing item; animationId starts null.
	/// </summary>
	public ItemAnimationCard(ItemBasic basic) : base(basic)
	{
	}

	public string getAnimationId()
	{
		return animationId;
	}

	public void setAnimationId(string animationId)
	{
		this.animationId = animationId;
	}
}
