/*
 * Wraps the seat list screen for UIManager. Show passes the data to the SeatList component,
 * applies the blur background and switches to the list music.
 */
using UnityEngine;

public class SeatListUI : UIBase
{
    public SeatList seatList;

    public SeatListUI() : base(Layer.Last)
    {
    }

    /// <summary>
    /// Only logs an error, because callers must use Show with its typed arguments.
    /// </summary>
    public override void showUI(params object[] args)
    {
        Debuger.LogError("請調用UIManager.instance.GetUI<SeatListUI>().Show(");
    }

    public void Show(SeatListData seatListData, bool openKeep, int hall = -1)
    {
        this.seatList = this.UIGameObject.GetComponent<SeatList>();
        this.seatList.Show(seatListData, openKeep, hall);

        if (UIManager.instance.m_BlurBG != null)
        {
            UIManager.instance.m_BlurBG.OnUIShow(seatList.gameObject, Layer.Last);
        }

        // Checking first keeps the track from restarting when it is already playing.
        if (!AudioManager.instance.IsPlaying("BGM_MGDH_List"))
        {
            AudioManager.instance.BGM_Change(BGM.BGM_MGDH_List);
        }
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;

    }

}
