/*
 * Holds one player entry in a selection list, with its GUID and display fields. It marks the entry
 * locked when its GUID matches a given one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SelectPlayerGrid : MonoBehaviour
{
    public GUID guid;
    public string str_guid;
    public Text Name;
    public Text Level;
    public Text VIP;
    public Text UserState;
    public Text Money;
    public Image Head;
    public GameObject SelectBG;
    public GameObject m_Lock;
    public GameObject m_ChoseLock;
    public bool IsLock;
    public bool IsOnline;
    public bool IsOfflineSpin;
    public ScrollRectDragChild ScrollDragChild;
    public void SetLuck(GUID lastLuckGuid)
    {
        // All three GUID parts must match. The chosen-lock marker is cleared either way, and a
        // locked entry starts server push notifications for str_guid.
        IsLock = guid.firstId.Equals(lastLuckGuid.firstId) && guid.secId.Equals(lastLuckGuid.secId) && guid.lastId.Equals(lastLuckGuid.lastId);
        m_Lock.SetActive(IsLock);
        m_ChoseLock.SetActive(false);

        if (IsLock)
        {
            NotifyCenter.ServerPushNotifyInit(str_guid);
        }
    }
    public void ChoseLock(bool choselock)
    {
        // A locked entry keeps the chosen-lock marker hidden.
        if (!IsLock)
        {
            m_ChoseLock.SetActive(choselock);
        }
    }
}
