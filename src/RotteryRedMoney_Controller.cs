/*
 * Runs a once-per-second countdown for the red envelope, pushes each value to its text, and calls
 * TimeOver at zero.
 */
using UnityEngine;

public class RotteryRedMoney_Controller : MonoBehaviour
{
    int CountDownTime;

    public Material HightLight;

    /// <summary>
    /// 设置倒计时数据
    /// </summary>
    public void setCountDownData(int time)
    {
        CountDownTime = time;

        // Restarts any running countdown; from 5 the ticks show 4 down to 0, and TimeOver fires at
        // the fifth second.
        if (IsInvoking("CountDown"))
            CancelInvoke("CountDown");
        InvokeRepeating("CountDown", 1f, 1f);

        UIManager.instance.GetUI<RotteryRedMoney>().TimeChange(CountDownTime);
    }

    private void CountDown()
    {
        CountDownTime--;
        UIManager.instance.GetUI<RotteryRedMoney>().TimeChange(CountDownTime);

        if (CountDownTime <= 0)
        {
            UIManager.instance.GetUI<RotteryRedMoney>().TimeOver();
            CancelInvoke("CountDown");
        }
    }
}
