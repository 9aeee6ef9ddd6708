/*
 * Item card contract: a read-only bet count, a reset of the temporary bet count, a max-bet click
 * taking a card maximum, and a bet text GameObject.
 */
using UnityEngine;

public interface ItemCardInterface
{
    int m_betCount { get; }
    void resetTempBetCount();
    void Item_BetMaxClick(int cardBetMax);
    GameObject BetText { get; }
}
