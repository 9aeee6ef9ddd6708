/*
 * Holds a symbol and its screen positions; ToString returns an empty string when screenidx is
 * null.
 */
using System.Collections.Generic;

public class Bouns
{
	public int symbol;
	public List<int> screenidx; 

	public override string ToString()
	{
		if(screenidx == null){ return string.Empty; }
		return "{ symbol : " + symbol +
			"screenidx : " + GetResultString(screenidx) +
			" }";
	}

    string GetResultString(List<int> p_source){
        
        return string.Empty;
    }
}
