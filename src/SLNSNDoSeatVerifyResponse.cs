using System;
using System.Collections.Generic;

/// <summary>

/// Actual Response implementation of SLNSNDoSeatVerify extends <see cref="SBasic"/>

/// for Hibernate and for other usage

/// </summary>

[Serializable]
public class SLNSNDoSeatVerifyResponse : SlotGameDoSeatVerifyResponse
{
    /// <summary>
    /// Only the dragon progress list is added here. Every other verification field comes from the
    /// base response.
    /// </summary>
    private List<LNSNDragonInfo> dragon; //大爆機進度列表         

    public SLNSNDoSeatVerifyResponse()
    {
    }

    public List<LNSNDragonInfo> getDragon() {
        return dragon;
    }

    public void setDragon(List<LNSNDragonInfo> dragon) {
        this.dragon = dragon;
    }
}
