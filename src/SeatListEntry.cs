using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One seat cell of the seat list (SeatList.loopScroll): its machine number and who holds it; a tap opens the
/// seat's detail (SeatList.OpenSeatHistory).
/// </summary>
public class SeatListEntry : MonoBehaviour
{
    public Text machineNum; // 機號
    public Text nickname; // 坐在機台上的玩家
    public GearsGameObject state; // 機台狀態
    private SeatList m_SeatList;
    private int m_Index;

    public void InputData(params object[] args)
    {
        m_SeatList = (SeatList)args[0];
    }

    private void ScrollCellIndex(int index)
    {
        m_Index = index;
        ISeatInfo seat = m_SeatList.seatListData.seats[index];
        // A seat of a page not loaded yet stays blank until its page arrives.
        machineNum.text = seat == null ? string.Empty : seat.getMachineid().ToString();
        nickname.text = seat == null || seat.getStat() == 0 ? string.Empty : seat.getNickname();
        state.index = seat == null ? 0 : seat.getStat();
    }

    public void OnClick()
    {
        if (m_SeatList.seatListData.seats[m_Index] != null)
        {
            m_SeatList.OpenSeatHistory(m_Index);
        }
    }
}
