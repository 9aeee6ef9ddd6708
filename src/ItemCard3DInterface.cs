/*
 * Read-only contract saying whether a 3D item card can be used and whether money is enough.
 */
using UnityEngine;

public interface ItemCard3DInterface
{
    bool isCanUse { get; }
    bool isMoneyEnough { get; }
}
