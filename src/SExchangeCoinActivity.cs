/*
 * Unity component holding one coin exchange activity as public fields: product id, time window,
 * bonus text, remaining count and two display flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class SExchangeCoinActivity : MonoBehaviour {

    //productID
    public string productId;
    //活动开始时间
    public long beginTime;
    //活动结束时间
    public long endTime;
    //活动赠送金额
    public string bonusCoin;

    public string bonusCoinPercent;

    public int remainingCount=0;    //剩餘次數
    public bool recommand=false;    //是否推荐
    public bool isDisplay=false;//是否显示
}
