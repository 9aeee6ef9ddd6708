using UnityEngine;

/// <summary>
/// The ZCJB game's scene: its slot menu shows the player's balance.
/// </summary>
public class ZcjbScene : MonoBehaviour
{
    public SlotMenu slotMenu;
    public bool IsScoreUpdate;

    public void UpdateUserMoney_Flash(double fStart, double fEnd, int iDemicalNum)
    {
        slotMenu.UpdateUserMoney_Flash(fStart, fEnd, iDemicalNum);
    }

    public void UpdateUserMoney(string money)
    {
        slotMenu.UpdateUserMoney(money);
    }
}
