/*
 * Opens the game screen after seat verification: it hides the hall list and the waiting screen,
 * registers itself as the main stage's current game, gives the controller the remaining cards,
 * draw count and hall records, and switches the music. hideUI clears the registration.
 */
using UnityEngine;

public class QuanotraUI : GameUI, MainStageUI.MainStageInterface
{
    public QuanotraController m_Controller = null;

    public QuanotraUI() : base(Layer.Last)
    {
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public void BackMainStage()
    {
    }

    public bool isPlaying()
    {
        return m_Controller.getQuanotraIsPlaying;
    }

    public void LastPage()
    {
    }
    public override void showUI(params object[] args)
    {
        //正常的遊戲加載 不走找桌
        UIManager.instance.SetWaitingUIshow(false);
        UIManager.instance.GetUI<QuanotraHallUI>(true).hideUI();

        //不是找桌進來把找桌畫面關起來
        UIManager.instance.SetWaitingUIshow(false);

        m_Controller = UIGameObject.GetComponent<QuanotraController>();
        // isPlaying reads m_Controller, so the controller is looked up before this registration;
        // hideUI sets it back to null.
        MainStageUI.GameInterface = this;

        // args[0] must be an SQuanotraDoSeatVerifyResponse. Any other type makes response null, and
        // the next lines throw.
        SQuanotraDoSeatVerifyResponse response = args[0] as SQuanotraDoSeatVerifyResponse;

        m_Controller.SetRestOfItems(response.getRestOfItems(), response.getDrawCount());
        m_Controller.setHallRecordList(response.getHallRecords());

        // Escape bindings left by earlier pages are dropped on entry.
        HotKeyManager.Escmanger.Clear();

        base.showUI();

        HotKeyManager.CloseSystemHotKey = false;

        AudioManager.instance.BGM_Change(BGM.BGM_MGDH_bgm01, 0.8f);
    }

    public override void hideUI()
    {
        MainStageUI.GameInterface = null;
        base.hideUI();
    }
}
