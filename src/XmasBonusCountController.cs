using UnityEngine;

/// <summary>
/// Shows the unbonus counter in the base game and the free-spin counter in free games.
/// </summary>
public class XmasBonusCountController : MonoBehaviour
{
    public GameObject unbonusCountObj;
    public GameObject freeSpinCountObj;

    public void SwitchCountObjActive(bool isFreeGame)
    {
        unbonusCountObj.SetActive(!isFreeGame);
        freeSpinCountObj.SetActive(isFreeGame);
    }
}
