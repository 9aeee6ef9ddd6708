/// <summary>
/// Reply to a bonus symbol choice, carrying an error code and a MINERBonusResult with the symbol's
/// positions, wheel type, per-round bonus steps and totals.
/// </summary>
public class SMINERChooseBonusSymbolResponse
{
    private int errorCode;
    private MINERBonusResult bonusResult;
    /**
	 * @return the errorCode
	 */
    public int getErrorCode()
    {
        return errorCode;
    }
    /**
 * @param errorCode
 *            the errorCode to set
 */
    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }
    public MINERBonusResult getBonusResult()
    {
        return bonusResult;
    }

    public void setBonusResult(MINERBonusResult bonusResult)
    {
        this.bonusResult = bonusResult;
    }
}
