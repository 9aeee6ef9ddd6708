/*
 * Requests the recharge page from the server and passes the response to two optional listeners.
 * From the same response data it decides whether the deposit event's red-dot marker shows. The
 * event counts as cleared when no exchange activity has a remaining count.
 * CheckDepositEventRedPointIsActive either applies data it is given right away or registers a
 * one-shot listener and sends the request.
 */
using System;
using UnityEngine;
using UCSS.Protocol;

public class DepositEventManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds the most recently awakened instance.
    /// </summary>
    public static DepositEventManager instance;
    public bool isDepositEventActive_FirstCheck = false;
    public bool isDepositEventAllClear_FirstCheck = false;
    public Action<SRechargePageResponse> CheckDepositEventRedPointIsActiveEvent;
    public Action<SRechargePageResponse> GetDepositEventDataEvent;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
    }
    void Update()
    {
    }
    public void RechargeInfoRequest()
    {
        MessageHandler.instance.send(MessageTypeID.C_ZONE_OPEN_RECHAREGE_PAGE_REQUEST, MessageTypeID.S_ZONE_OPEN_RECHAREGE_PAGE_RESPONSE, null, RechargeInfoResult);
    }
    private void RechargeInfoResult(object obj)
    {
        // A reply that is not an SRechargePageResponse is dropped, and neither listener runs.
        SRechargePageResponse data = obj as SRechargePageResponse;
        if (data == null)
        {
            return;
        }
        if (CheckDepositEventRedPointIsActiveEvent != null)
        {
            CheckDepositEventRedPointIsActiveEvent(data);
        }
        if (GetDepositEventDataEvent != null)
        {
            GetDepositEventDataEvent(data);
        }
    }
    public void CheckDepositEventRedPointIsActive(GameObject p_redPointObj, SRechargePageResponse p_data = null)
    {
        // When data is supplied, the marker is set at once and no request is sent.
        if (p_data != null)
        {
            if ((p_data.exchangeCoinActivityList != null && p_data.exchangeCoinActivityList.Count > 0) && CheckDepositEventIsAllClear(p_data) == false)
            {
                p_redPointObj.SetActive(true);
                return;
            }
            else
            {
                p_redPointObj.SetActive(false);
                return;
            }
        }
        // Without a marker object, no listener is registered, but the request below is still sent.
        if (p_redPointObj != null)
            CheckDepositEventRedPointIsActiveEvent = (o) =>
            {
                var _data = o as SRechargePageResponse;
                if ((_data.exchangeCoinActivityList != null && _data.exchangeCoinActivityList.Count > 0) && CheckDepositEventIsAllClear(_data) == false)
                {
                    p_redPointObj.SetActive(true);

                }
                else
                {
                    p_redPointObj.SetActive(false);
                }
                // The listener removes itself after one run, so each call handles only the next
                // response.
                CheckDepositEventRedPointIsActiveEvent = null;
            };
        RechargeInfoRequest();
    }
    public bool CheckDepositEventIsAllClear(SRechargePageResponse p_data)
    {
        var tempCount = 0;
        if (p_data.exchangeCoinActivityList == null || p_data.exchangeCoinActivityList.Count == 0)
        {
            return true;
        }
        // The remaining counts of all activities are summed. For counts 0 and 2 the sum is 2, so
        // the event is not cleared. For counts 0 and 0 it is cleared.
        foreach (var item in p_data.exchangeCoinActivityList)
        {
            tempCount = tempCount + item.remainingCount;
        }
        if (tempCount > 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    public void FirstCehckDepositEventStatus(SRechargePageResponse p_data)
    {
        // A null or empty activity list means the event is inactive. With the same list,
        // CheckDepositEventIsAllClear below also reports it as cleared.
        if (p_data.exchangeCoinActivityList == null || p_data.exchangeCoinActivityList.Count == 0)
        {
            isDepositEventActive_FirstCheck = false;
        }
        else
        {
            isDepositEventActive_FirstCheck = true;
        }
        isDepositEventAllClear_FirstCheck = CheckDepositEventIsAllClear(p_data);
    }
}
