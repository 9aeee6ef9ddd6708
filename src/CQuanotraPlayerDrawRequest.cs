/// <summary>
/// Adds four draw settings, each with a setter and no getter: quanotraVocherSn, a fastDraw flag, an
/// int drawCount and a newRound flag.
/// </summary>
public class CQuanotraPlayerDrawRequest : SlotBasicGameMessageRequest
{
    private string quanotraVocherSn;
    private bool fastDraw;
    private int drawCount;
    private bool newRound;

    public void setQuanotraVocherSn(string quanotraVocherSn)
    {
        this.quanotraVocherSn = quanotraVocherSn;
    }

    public void setFastDraw(bool fastDraw)
    {
        this.fastDraw = fastDraw;
    }

    public void setDrawCount(int drawCount)
    {
        this.drawCount = drawCount;
    }

    public void setNewRound(bool newRound)
    {
        this.newRound = newRound;
    }
}
