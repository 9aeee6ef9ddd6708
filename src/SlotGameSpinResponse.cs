/*
 * Wraps the briratra data of one spin result, held by reference and null until setBriratra runs.
 */
using UnityEngine;

public class SlotGameSpinResponse
{
    // 通用的中奖数据
    private SBriraTraData briratra;

    public SlotGameSpinResponse()
    {
    }

    public SBriraTraData getBriratra()
    {
        return this.briratra;
    }

    public void setBriratra(SBriraTraData briratra)
    {
        this.briratra = briratra;
    }
}
