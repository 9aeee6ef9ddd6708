/*
 * Drives one deposit list entry, switching between a days-left label and a detail label depending
 * on whether an end time is still ahead of server game time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DepositGridItem : MonoBehaviour
{
    public GameObject HotIMG;
    public Image ItemIMG;
    public Text TextFrom;
    public Text TextTo;
    public Text TextDetail;
    public Text TextTimeLeft;

    //使點擊都在button上
    public ScrollRectDragChild ScrollDragChild;

    private void Awake()
    {
        gameObject.GetComponent<ScrollRectDragChild>().enabled = false;
    }

    public void UpDateEndTime(long endTime, int stringIdx)
    {
        if (endTime > User.instance.GameTime)
        {
            DateTime tar = TimerManager.instance.transDateTime(endTime, LoginConfig.serverTimeZone);
            // This is whole days remaining plus one, so 2 days and 5 hours left shows 3. The
            // result fills {0} of the string-table entry stringIdx.
            int dayleft = tar.Subtract(User.instance.Game2ServerTime).Days + 1;
            string txt = StringTable_AMFConfig.instance.GetString(stringIdx);
            TextTimeLeft.text = string.Format(txt, dayleft);
            TextDetail.gameObject.SetActive(false);
            TextTimeLeft.gameObject.SetActive(true);
        }
        else
        {
            TextDetail.transform.gameObject.SetActive(true);
            TextTimeLeft.transform.gameObject.SetActive(false);
        }
    }
}
