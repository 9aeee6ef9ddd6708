/*
 * Plain public fields for one gift order between a sender and a target: its ids, current stage and
 * stage list, coins and charge, items by key, and a timestamp for each step.
 */
using System.Collections.Generic;

public class NotifyData
{
    public long orderID;
    public string orderNumber;
    public int stage;
    public List<int> stageList;
    public bool isSender;
    public bool isSuccess;
    public string senderName;
    public string targerName;
    public string facePhoto;
    public long goldCoin;
    public long charge;
    public Dictionary<string, SSimpleItem> items;
    public long createTime;
    public long answerTime;
    public long completeTime;
    public long sendBackTime;
    public long orderFinishTime;
}
