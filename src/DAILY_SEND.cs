/*
 * Simple popup on the chat layer. It accepts every event without acting on it and hides itself
 * when its YES button is clicked.
 */
using UnityEngine.UI;

public class DAILY_SEND : UIBase
{
    public ButtonEx m_Btn;

    public DAILY_SEND() : base(Layer.Chat)
    {
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public override void init()
    {
        m_Btn = UIGameObject.transform.Find("Button_YES").GetComponent<ButtonEx>();
        m_Btn.onClick.AddListener(BtnClick);
    }

    public void BtnClick()
    {
        base.hideUI();
    }
}
