/*
 * Shows a delay-discard toggle while it is the local player's turn to take or watch a tile.
 * Clicking either of its two buttons flips a single static delay flag and swaps which button is
 * visible. Show, Change and ReSet keep the flag, the button visibility and the auto-play lock
 * consistent with the turn.
 */
using UnityEngine;
using UnityEngine.UI;

public class TingPaiDelayDiscard : MonoBehaviour
{
    public MGDH_Controller main;
    public Button DisableBtn;
    public Button NormalBtn;

    private bool isPlayerState = false;
    private bool isNpcState = false;

    /// <summary>
    /// The flag is static, so every instance shares it, and other code reads it through IsDelay.
    /// </summary>
    private static bool isDelay = false;

    public static bool IsDelay
    {
        get { return isDelay; }
    }

    /// <summary>
    /// Starts hidden. Both buttons trigger the same toggle, so clicking whichever one is visible
    /// flips the delay flag.
    /// </summary>
    private void Awake()
    {
        this.gameObject.SetActive(false);
        EventTriggerListener.Get(NormalBtn.gameObject).onClick += OnDelayDiscardClick;
        EventTriggerListener.Get(DisableBtn.gameObject).onClick += OnDelayDiscardClick;

        ButtonEffectSoundListener.SetButtonSound(NormalBtn.gameObject, EffectSound.UI_Choose, EffectSound.None);
        ButtonEffectSoundListener.SetButtonSound(DisableBtn.gameObject, EffectSound.UI_Choose, EffectSound.None);
    }
    /// <summary>
    /// 顯示目前是否是看牌拿牌時機，自己牌是否已經聽牌或是胡牌
    /// </summary>
    /// <param name="playerState">自己</param>
    /// <param name="npcState">NPC</param>
    public void Show(bool playerState, bool npcState)
    {
        isPlayerState = playerState;
        isNpcState = npcState;
        this.gameObject.SetActive(playerState);
        // ReSet runs only when no delay is pending, so a delay the player turned on survives a
        // repeated Show for the same turn.
        if (playerState && !isDelay)
            ReSet();
    }
    /// <summary>
    /// 更換顯示給哪一位玩家
    /// </summary>
    public void Change()
    {
        // The delay is cleared before the two flags are swapped, so the Show call below resets the
        // buttons whenever the new player state is true.
        isDelay = false;
        bool temp = isPlayerState;
        isPlayerState = isNpcState;
        isNpcState = temp;
        Show(isPlayerState, isNpcState);
    }
    /// <summary>
    /// 重製延遲狀態
    /// </summary>
    public void ReSet()
    {
        isDelay = false;
        NormalBtn.gameObject.SetActive(!isDelay);
        DisableBtn.gameObject.SetActive(isDelay);
        //自動打牌關閉
        NormalBtn.interactable = !main.IsAutoPlay;
        // During auto-play, NormalBtn is both non-interactable and has its click listener
        // disabled. DisableBtn is not changed.
        NormalBtn.GetComponent<EventTriggerListener>().enabled = !main.IsAutoPlay;
    }

    private void OnDelayDiscardClick(GameObject obj)
    {
        // After each click, exactly one of the two buttons is active: NormalBtn when no delay is
        // set, DisableBtn when it is.
        isDelay = !isDelay;
        NormalBtn.gameObject.SetActive(!isDelay);
        DisableBtn.gameObject.SetActive(isDelay);
    }
}
