/// <summary>
/// Pairs an int rate with an effect type string, as public fields with matching getters and
/// setters.
/// </summary>
public class SGWinScoreEffect
{
	public int rate;

	public string effectType;

	public SGWinScoreEffect()
	{
	}

	public int getRate()
	{
		return rate;
	}

	public void setRate(int rate)
	{
		this.rate = rate;
	}

	public string getEffectType()
	{
		return effectType;
	}

	public void setEffectType(string effectType)
	{
		this.effectType = effectType;
	}
}
