/// <summary>
/// Request carrying one int, the bonus symbol choice, through a plain get and set pair.
/// </summary>
public class CMINERChooseBonusSymbolRequest
{

	private int chooseSymbol;

	public int getChooseSymbol()
	{
		return chooseSymbol;
	}

	public void setChooseSymbol(int chooseSymbol)
	{
		this.chooseSymbol = chooseSymbol;
	}
}
