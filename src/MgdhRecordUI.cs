/*
 * Shows a record panel filled from an SMGDHGameHistoryResponse into fixed slots. Six left items
 * come from getUnOpenMGHistory, seven right rows of four columns come from getDayHistory, and
 * "Today" comes from getUnOpenMgStack. A slot with no data shows "0". showUI registers Esc and the
 * H key to close the panel, and OnClose removes them again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MgdhRecordUI : UIBase
{
    #region DEFINE
    #endregion

    #region MEMBER VARIABLE
    #endregion
   
    #region PUBLIC
    public MgdhRecordUI() : base(Layer.Second)
    {

    }

    public void SetInfo(SMGDHGameHistoryResponse history)
    {
        // Entries past the sixth are ignored. A shorter list pads the remaining slots with "0".
        for (int i = 0; i < 6; ++i)
        {
            bool catchOne = history.getUnOpenMGHistory().Count > i;
            GetUIComponent<Text>(string.Format(@"BackGround/LeftItems/LeftItem ({0})", i)).text =
                (!catchOne) ? "0" : history.getUnOpenMGHistory()[i].ToString();
        }


        for (int i = 0; i < 7; ++i)
        {
            bool catchOne = history.getDayHistory().Count > i;
            // A day with round 0 and totalbet 0 counts as empty, so all four columns show "0" even
            // if inMgStack or score is nonzero.
            if (catchOne && history.getDayHistory()[i].round == 0 && history.getDayHistory()[i].totalbet == 0)
                catchOne = false;
            GetUIComponent<Text>(string.Format(@"BackGround/RightItems/RightItem ({0})/Text (0)", i)).text =
                (!catchOne) ? "0" : (history.getDayHistory()[i].inMgStack).ToString("N0");
            GetUIComponent<Text>(string.Format(@"BackGround/RightItems/RightItem ({0})/Text (1)", i)).text =
                (!catchOne) ? "0" : (history.getDayHistory()[i].round).ToString();
            GetUIComponent<Text>(string.Format(@"BackGround/RightItems/RightItem ({0})/Text (2)", i)).text =
                (!catchOne) ? "0" : (history.getDayHistory()[i].totalbet).ToString("N0");
            GetUIComponent<Text>(string.Format(@"BackGround/RightItems/RightItem ({0})/Text (3)", i)).text =
                (!catchOne) ? "0" : (history.getDayHistory()[i].score).ToString("N0");
        }
        GetUIComponent<Text>(@"BackGround/Today").text = history.getUnOpenMgStack().ToString();

    }
    #endregion

    #region PRIVATE
    #endregion

    #region Override
    public override void init()
    {
        base.init();
        // Clicking the mask and clicking the close button both close the panel.
        EventListener.Get(GetUIComponent<Button>("Mask")).Add(OnClose, EventTriggerType.PointerClick);
        EventListener.Get(GetUIComponent<Button>("CloseBtn")).Add(OnClose, EventTriggerType.PointerClick);
    }

    public override void showUI()
    {
        base.showUI();
        HotKeyManager.Escmanger.Add(esc);
        HotKeyManager.NowUse = HotKeyManager.UseKey.KeyH;
        // Adding esc to KeyH makes a second H press close the panel. Each showUI adds one handler
        // and each OnClose removes one, so the two calls must stay paired.
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyH] += esc;
    }

    public void esc()
    {
        OnClose(null);
    }

    void OnClose(BaseEventData baseEventData)
    {
        hideUI();
        // Clear empties the whole Esc list, not only this panel's entry.
        HotKeyManager.Escmanger.Clear();
        HotKeyManager.NowUse = HotKeyManager.UseKey.none;
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyH] -= esc;
    }

    /// <summary>
    /// Every event is reported as handled without being inspected.
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    #endregion
}
