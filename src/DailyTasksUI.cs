/*
 * Lobby-side entry point for the daily tasks. It finds the manager and the entry button, opens the
 * month page on click, and controls the button's notification dot. With the older layout it slides
 * the button into place and keeps its icon shaking in an endless cycle. With the new layout it
 * forwards the click and the notification to MainStageUI instead.
 */
using DG.Tweening;
using UnityEngine;
using XUI;

public class DailyTasksUI : UIBase
{
    public DailyTasksManager tasksManager;
    public GameObject tasksManagerObj;

    private GameObject m_DailyTasksBtn;
    private GameObject m_DailyTasksBtnIcon;
    private GameObject m_BtnRedPoint;

    public DailyTasksUI() : base(Layer.Third)
    {

    }

    public override void init()
    {
        tasksManagerObj = UIGameObject.transform.Find("DailyTasksManager").gameObject;
        tasksManager = tasksManagerObj.GetComponent<DailyTasksManager>();

        m_DailyTasksBtn = UIGameObject.transform.Find("DailyTasksBtn").gameObject;
        m_DailyTasksBtnIcon = m_DailyTasksBtn.transform.Find("Icon").gameObject;
        m_BtnRedPoint = m_DailyTasksBtn.transform.Find("RedPoint").gameObject;

        EventTriggerListener.Get(m_DailyTasksBtn).onClick += clickDailyTasksBtn;
        ButtonEffectSoundListener.SetButtonSound(m_DailyTasksBtn, EffectSound.UI_Confirm, EffectSound.None);
    }

    public override void showUI()
    {
        base.showUI();
        if (!MainStageUI.isNewUIUX)
        {
            showTasksBtn();
        }
        else if (UIManager.instance.IsUIExist<MainStageUI>())
        {
            UIManager.instance.GetUI<MainStageUI>(true).SetDailyTaskBtnFunction(() =>
            {
                clickDailyTasksBtn(null);
            });
        }
    }

    public override void hideUI()
    {
        stopShakeBtn();
        base.hideUI();
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        // Every event is reported as handled.
        bool isHandled = true;
        return isHandled;
    }

    public void enableBtnRedPoint(bool enable)
    {
        if (!MainStageUI.isNewUIUX)
        {
            m_BtnRedPoint.SetActive(enable);
        }
        else if (UIManager.instance.IsUIExist<MainStageUI>())
        {
            UIManager.instance.GetUI<MainStageUI>(true).SetDailyTaskBtnNotifyFunction(enable);
        }
    }

    private void clickDailyTasksBtn(GameObject obj)
    {
        DailyTasksController.Instance.OpenDailyTasksMonthPage();
    }

    void showTasksBtn()
    {
        RectTransform btnRect = m_DailyTasksBtn.GetComponent<RectTransform>();
        float startX = btnRect.anchoredPosition.x, startY = btnRect.anchoredPosition.y;

        // The button slides to x = -570 over 0.5 s before shaking starts, and shakes at once if it
        // is already there; DOKill first stops any earlier slide.
        if (startX != -570f)
        {
            Vector2 toVector2 = new Vector2(-570f, startY);
            btnRect.DOKill(false);
            btnRect.DOAnchorPos(toVector2, 0.5f, true).SetDelay(0.05f).OnComplete(() =>
            {
                startShakeBtn();
            });
        }
        else
        {
            startShakeBtn();
        }
    }

    void startShakeBtn(int loop = 2, float delay = 0f)
    {
        // Killing running tweens and resetting the icon's rotation to the button's makes each
        // round start from the same orientation without stacking shakes.
        m_DailyTasksBtnIcon.transform.DOKill(false);
        m_DailyTasksBtnIcon.transform.rotation = m_DailyTasksBtn.transform.rotation; //1. Reset Rotation
        // When the loops finish, delayShakeBtn schedules the next round, so the shaking repeats
        // until stopShakeBtn kills it.
        m_DailyTasksBtnIcon.transform.DOShakeRotation(3, 20, 1, 20, true).SetLoops(loop).SetDelay(delay).OnComplete(() =>
        {
            delayShakeBtn();
        });//2. Shake
    }

    void delayShakeBtn()
    {
        // Integer Random.Range excludes its maximum, giving 2 to 5 loops; the float version gives
        // a pause of 2 to 15 seconds.
        int loop = Random.Range(2, 6);
        float delay = Random.Range(2f, 15f);
        startShakeBtn(loop, delay);
    }

    void stopShakeBtn()
    {
        m_DailyTasksBtnIcon.transform.DOKill(false);
        m_DailyTasksBtnIcon.transform.rotation = m_DailyTasksBtn.transform.rotation; //1. Reset Rotation
    }
}
