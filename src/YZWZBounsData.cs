/*
 * Holds one free-game round: retrigger count, screen, line result, bonus symbol and positions,
 * wilds and a score, with a ToString that prints the screen and wild ids through GetResultString.
 */
using System.Collections.Generic;
public class YZWZBounsData
{
    public int retrigglecount;
    public System.Collections.Generic.List<int> screen;
    public YZWZLineResult lineResult;
    public int bonusSymbol;
    public List<int> bonusSymbolIdx;
    public List<int> wild;
    public int score;

    public YZWZBounsData()
    {
    }

   public override string ToString(){

        return "{ retrigglecount : " + retrigglecount + " screensymbol : "+GetResultString(screen)+" lineResult : "+ lineResult.ToString()
        +" bonus : "+" wild : "+ GetResultString(wild) +" }";
    }

    /// <summary>
    /// Appends a comma after every value, so [3, 0] gives "3,0,"; a null or empty list gives an
    /// empty string.
    /// </summary>
    private string GetResultString(List<int> p_source)
    {
        if (p_source == null) return string.Empty;

        string l_retrunMsg = string.Empty;

        foreach (int symbol in p_source)
        {
            l_retrunMsg +=symbol+",";
        }

        return l_retrunMsg;
    }
}
