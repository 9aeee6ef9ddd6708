/*
 * Presents the auto-play panel as a screen on the second UI layer and passes every auto-play
 * setting and query to the AutoPlayController found on its own game object. init must run before
 * any forwarding member, because each one dereferences m_Controller.
 */
using System;

public class AutoPlayUI : UIBase
{
    public AutoPlayController m_Controller;

    public AutoPlayUI()
        : base(Layer.Second)
    {

    }

    public void AutoPlaySetting(Action<AutoPlayData> callBack, int _BetValue, bool hasJP = true, bool hasBouns = true)
    {
        m_Controller.AutoPlaySetting(callBack, _BetValue, hasJP, hasBouns);
    }

    public override void init()
    {
        m_Controller = UIGameObject.transform.GetComponent<AutoPlayController>();
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        // Every event is reported as handled without being inspected.
        return true;
    }

    public bool CheckAutoPlayStopCondition(int nowCount, int nowMoneny)
    {
        return m_Controller.CheckAutoPlayStopCondition(nowCount, nowMoneny);
    }

    public bool CheckAutoPlayCoin(int nowMoneny)
    {
        return m_Controller.CheckAutoPlayCoin(nowMoneny);
    }

    public bool isAutoAllstop
    {
        get { return m_Controller.isAutoAllstop; }
    }

    public void esc()
    {
        m_Controller.esc();
    }
}
