/*
 * Reel symbol whose Start and Update only forward to SymbolBase.
 */
using UnityEngine;

/// <summary>
/// LNSNSymbol
/// </summary>
public class LNSNSymbol : SymbolBase
{
    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
    }
}
