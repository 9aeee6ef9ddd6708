using UnityEngine;

/// <summary>
/// Ready-hand (ting) marks of the player and the NPC; Change swaps them when the hands are swapped.
/// </summary>
public class RichTingBar : MonoBehaviour
{
    public GameObject playerTing;
    public GameObject npcTing;

    private bool isPlayerState = false;
    private bool isNpcState = false;

    public void Show(bool playerState, bool npcState)
    {
        isPlayerState = playerState;
        isNpcState = npcState;
        playerTing.SetActive(playerState);
        npcTing.SetActive(npcState);
    }

    public void Change()
    {
        Show(isNpcState, isPlayerState);
    }
}
