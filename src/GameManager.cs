using System;
using System.Collections.Generic;

/// <summary>
/// State of the game being played from the lobby: whether the player is in a game zone or in the
/// middle of a bet, the spin item roll listener, and the gift notice refresh held back meanwhile.
/// </summary>
public class GameManager
{
    static GameManager m_instance;

    public bool NeedDelayUpdateSGNotify;

    public static GameManager instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GameManager();
            }
            return m_instance;
        }
    }

    public void init()
    {
        NeedDelayUpdateSGNotify = false;
    }

    public void Update(float dt)
    {
    }

    /// <summary>
    /// In a game while the current zone is not the lobby zone.
    /// </summary>
    public bool IsInGame()
    {
        return User.instance.ModuleID != User.instance.LobbyModuleID;
    }

    public bool IsPlayingInBetState()
    {
        return MainStageUI.GameInterface != null && MainStageUI.GameInterface.isPlaying();
    }

    public bool TryGetPlayingGameUI(out UIBase ui)
    {
        ui = MainStageUI.GameInterface as UIBase;
        return ui is IGameController;
    }

    /// <summary>
    /// Runs the gift notice refresh that MainStage held back while the player was in a game.
    /// </summary>
    public void CheckSGNotifyNeedUpdate()
    {
        if (NeedDelayUpdateSGNotify)
        {
            NeedDelayUpdateSGNotify = false;
            (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdateSendGiftNotifyData();
        }
    }

    /// <summary>
    /// While on, items won by a spin play their animation in ItemAnimUI.
    /// </summary>
    public void SetSpinRollItemListener(bool on)
    {
        if (on)
        {
            MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_SPIN_ROLLITEM_RESPONSE, ReceiveSpinRollItem);
        }
        else
        {
            MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_SPIN_ROLLITEM_RESPONSE);
        }
    }

    void ReceiveSpinRollItem(object obj)
    {
        SpinRollItemDataResponse response = obj as SpinRollItemDataResponse;
        if (response == null || response.getItemlist() == null || !MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            return;
        }
        foreach (SSimpleItem item in response.getItemlist())
        {
            UIManager.instance.GetUI<ItemAnimUI>().AddAnimationEvent(new ItemAnimData(item.getItemId(), string.Empty, true, item.getCount(), true));
        }
    }

    /// <summary>
    /// "ALL" stops the lobby's effect sounds, a game name stops the sounds whose id starts with it.
    /// </summary>
    public void StopAllGameEffectSound(string game)
    {
        foreach (AudioObject audio in new List<AudioObject>(AudioController.GetPlayingAudioObjects()))
        {
            if (audio != null && (game == "ALL" ? Enum.IsDefined(typeof(EffectSound), audio.audioID) : audio.audioID.StartsWith(game)))
            {
                audio.Stop();
            }
        }
    }

    public void ResetGame()
    {
        NeedDelayUpdateSGNotify = false;
        SetSpinRollItemListener(false);
    }
}
