/*
 * Builds the rows of a deposit and exchange list inside a Unity ScrollRect from purchase item info
 * objects. The dictionary overload sorts the entries by getFromValueNum and moves the first
 * FREE_EXCHANGE, WEEK and MONTH entries to the front. It then passes the list to the list
 * overload, which reuses existing DepositGridItem children before instantiating copies of the
 * prototype, fills texts by purchase type, picks an icon sprite and hides leftover rows. The
 * static month and week end times are set by DepositUIComponent.VipInfoUpdate and should be filled
 * before MONTH or WEEK rows are built; IsShowDailyRewardUI is a one-shot flag consumed by
 * showDailyRewardUI.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class DepositScrollRect
{
    [SerializeField]
    private ScrollRect scrollRect;
    [SerializeField]
    private DepositGridItem itemPrototype;
    [SerializeField]
    private List<Sprite> sprites;

    public static Dictionary<string, long> endTimes;
    /// <summary>
    /// Icon ids as they arrive from purchase info. CheckOtherSprite maps each one to the
    /// ELocalIconID member of the same name, whose number is used as the sprite name; for example
    /// 66 (CHTP) leads to the sprite named "30".
    /// </summary>
    private enum EIconId
    {
        CHTP = 66,
        TWMB = 67,
        FENET = 68,
        APTG = 69,
        CHT = 70,
        HINET = 71
    }

    private enum ELocalIconID
    {
        CHTP = 30,
        TWMB = 31,
        FENET = 32,
        APTG = 33,
        CHT = 34,
        HINET = 27
    }

    /// <summary>
    /// Both start at -1 until a recharge page response overwrites them, and they are passed to
    /// UpDateEndTime for MONTH and WEEK rows.
    /// </summary>
    public static long monthEndTime = -1;
    public static long weekEndTime = -1;
    /// <summary>
    /// Set to true by the S_FIRST_STORE_NOTIFY listener in DepositUIComponent and cleared again on
    /// the first showDailyRewardUI call.
    /// </summary>
    public static bool IsShowDailyRewardUI = false;

    public void UpdateGridItemList(Dictionary<string, IPurchaseItemInfo> PurchaseItemInfoDic)
    {
        // The waiting UI shown here is hidden only at the end of the list overload, so both
        // overloads must run to completion to clear it.
        UIManager.instance.SetWaitingUIshow(true);
        // 按照原本字典裡面的值做原始排序
        List<KeyValuePair<string, IPurchaseItemInfo>> itemInfoList = new List<KeyValuePair<string, IPurchaseItemInfo>>(PurchaseItemInfoDic);
        // Sorts ascending by the numeric from-value. List.Sort is unstable, so entries with equal
        // values may come out in any order.
        itemInfoList.Sort(delegate (KeyValuePair<string, IPurchaseItemInfo> x, KeyValuePair<string, IPurchaseItemInfo> y)
        {
            return x.Value.getFromValueNum().CompareTo(y.Value.getFromValueNum());
        });
        // 檢查有沒有Type不是只購買一次且為Free,週卡,月卡的，並重新排序
        PurchaseType[] arranges = new PurchaseType[]
        {
            PurchaseType.FREE_EXCHANGE, PurchaseType.WEEK, PurchaseType.MONTH
        };
        // Each match is inserted at index 0 in turn, so the final order is MONTH, WEEK,
        // FREE_EXCHANGE, then the rest. For example, [D1, W, D2, F] becomes [F, D1, W, D2] after
        // FREE_EXCHANGE, then [W, F, D1, D2] after WEEK, and stays unchanged when there is no
        // MONTH entry. Only the first (lowest-valued) entry of each type moves.
        for (int i = 0; i < arranges.Length; i++)
        {
            PurchaseType t = arranges[i];
            var check = itemInfoList.Where(x => { return x.Value.getType() == (int)t; }).ToArray();
            if (check.Length > 0)
            {
                itemInfoList.Remove(check[0]);
                itemInfoList.Insert(0, check[0]);
            }

        }
        UpdateGridItemList(itemInfoList);
    }

    public void UpdateGridItemList(List<KeyValuePair<string, IPurchaseItemInfo>> itmeList)
    {
        Queue<DepositGridItem> reuseQueue = new Queue<DepositGridItem>(scrollRect.content.GetComponentsInChildren<DepositGridItem>());
        foreach (var item in itmeList)
        {
            // Existing rows are reused in child order, and a new copy of the prototype is created
            // only once the queue is empty.
            DepositGridItem gridItem = reuseQueue.Count > 0 ? reuseQueue.Dequeue() : UnityEngine.Object.Instantiate(itemPrototype.gameObject).GetComponent<DepositGridItem>();
            gridItem.gameObject.name = item.Key;
            // Passing false keeps local values instead of world position, and the scale is then
            // forced back to one.
            gridItem.transform.SetParent(scrollRect.content, false);
            gridItem.transform.localScale = Vector3.one;
            gridItem.gameObject.SetActive(true);
            gridItem.TextDetail.gameObject.SetActive(true);
            gridItem.TextTimeLeft.gameObject.SetActive(false);
        
            IPurchaseItemInfo info = item.Value;
            int strId = 0;
            // A text that parses as an int is treated as a string table id and looked up; any
            // other text is shown as it is. The same pattern is used for the to-text and the event
            // description.
            string from_text = int.TryParse(info.getFromText(), out strId)
                ? StringTable_AMFConfig.instance.GetString(strId)
                : info.getFromText();

            string to_text = int.TryParse(info.getToText(), out strId)
                ? StringTable_AMFConfig.instance.GetString(strId)
                : info.getToText();

            // A type outside these five cases leaves TextFrom and TextTo with whatever a reused
            // row held before.
            switch ((PurchaseType)info.getType())
            {
                case PurchaseType.DEPOSIT:
                    gridItem.TextFrom.text = string.Format("{0}{1}", from_text, info.getFromValue());
                    gridItem.TextTo.text = string.Format("{0:N0} {1}", info.getToValueNum(), to_text);
                    break;
                case PurchaseType.EXCHANGE:
                    gridItem.TextFrom.text = string.Format("{0:N0} {1}", info.getFromValue(), from_text);
                    gridItem.TextTo.text = string.Format("{0:N0} {1}", info.getToValueNum(), to_text);
                    break;
                case PurchaseType.MONTH:
                    // Outside OfficalWeb mode only the part before the first '#' is shown; in
                    // OfficalWeb mode the from-text is ignored and string 1301001 follows the
                    // value.
                    var month_action_from = from_text.Split('#');
                    gridItem.TextFrom.text = UtilityConfig.GetGameSetting().e_DepositMode == DepositMode.OfficalWeb ? string.Format("{0:N0} {1}", info.getFromValue(), StringTable_AMFConfig.instance.GetString(1301001)) : string.Format("{0}{1}", month_action_from[0], info.getFromValue());
                    gridItem.TextTo.text = to_text;
                    gridItem.UpDateEndTime(monthEndTime, 1301026);
                    break;
                case PurchaseType.WEEK:
                    var week_action_from = from_text.Split('#');
                    gridItem.TextFrom.text = UtilityConfig.GetGameSetting().e_DepositMode == DepositMode.OfficalWeb ? string.Format("{0:N0} {1}", info.getFromValue(), StringTable_AMFConfig.instance.GetString(1301001)) : string.Format("{0}{1}", week_action_from[0], info.getFromValue());
                    gridItem.TextTo.text = to_text;
                    gridItem.UpDateEndTime(weekEndTime, 60200127);
                    break;
                case PurchaseType.FREE_EXCHANGE:
                    gridItem.TextFrom.text = string.Empty;
                    gridItem.TextTo.text = to_text;
                    break;
            }
            gridItem.TextDetail.text = int.TryParse(info.getEventDesc(), out strId)
                ? StringTable_AMFConfig.instance.GetString(strId)
                : info.getEventDesc();

            // Matches the sprite whose name equals the icon id without directory or extension, so
            // "icons/30.png" matches a sprite named "30".
            Sprite[] getIconID = sprites.Where(x => x.name == Path.GetFileNameWithoutExtension(info.getIconId())).ToArray();
            Sprite[] getOtherResource = sprites.Where(x => x.name == "other").ToArray();

            gridItem.ItemIMG.sprite = getIconID.Length > 0
                ? getIconID[0]
                : getOtherResource.Length > 0
                    ? getOtherResource[0]
                    : null;

            // When nothing matches directly, CheckOtherSprite replaces the "other" fallback chosen
            // above, so the sprites list must contain a sprite named "other" or indexing there
            // throws.
            if (getIconID.Length <= 0)
            {
                gridItem.ItemIMG.sprite = CheckOtherSprite(info.getIconId());
            }

            gridItem.ItemIMG.rectTransform.sizeDelta = new Vector2(94, 94);
            gridItem.HotIMG.SetActive(info.isRecommand());
            gridItem.ScrollDragChild.DragChildSet(scrollRect);
        }

        // Rows left unused are deactivated, not destroyed.
        while (reuseQueue.Count > 0)
        {
            reuseQueue.Dequeue().gameObject.SetActive(false);
        }

        UIManager.instance.SetWaitingUIshow(false);

    }

    /// <summary>
    /// Does nothing unless the flag is set. It clears the flag first, so the daily reward UI opens
    /// once per notification, and it also marks the first reward and shows the daily reward button.
    /// The argument is ignored.
    /// </summary>
    public void showDailyRewardUI(object obj)
    {
        if (!IsShowDailyRewardUI)
        {
            return;
        }

        IsShowDailyRewardUI = false;
        UIManager.instance.SetWaitingUIshow(true, 8000136);
        UIManager.instance.GetUI<MainStageUI>().OpenDailyRewardUI(null);
        LoginConfig.IshasFirstRewardPlayer = true;
        UIManager.instance.GetUI<MainStageUI>().DailyRewardBtn.SetActive(true);
        UIManager.instance.SetWaitingUIshow(false);
    }

    /// <summary>
    /// Returns the "other" sprite unless the id parses to one of the six EIconId values. In that
    /// case it returns the sprite named by the matching ELocalIconID number; for example "71"
    /// resolves to HINET and then to the sprite named "27". That sprite must exist, otherwise
    /// indexing [0] throws.
    /// </summary>
    private Sprite CheckOtherSprite(string p_iconId)
    {
        int iconId;
        Sprite[] getIconID;
        Sprite[] getOtherResource = sprites.Where(x => x.name == "other").ToArray();
        Sprite getOtherSprite = getOtherResource[0];
        if (int.TryParse(p_iconId, out iconId))
        {
            switch ((EIconId)iconId)
            {
                case EIconId.CHTP:
                    getIconID = sprites.Where(x => x.name == Path.GetFileNameWithoutExtension(((int)ELocalIconID.CHTP).ToString())).ToArray();
                    getOtherSprite = getIconID[0];
                    break;
                case EIconId.TWMB:
                    getIconID = sprites.Where(x => x.name == Path.GetFileNameWithoutExtension(((int)ELocalIconID.TWMB).ToString())).ToArray();
                    getOtherSprite = getIconID[0];
                    break;
                case EIconId.FENET:
                    getIconID = sprites.Where(x => x.name == Path.GetFileNameWithoutExtension(((int)ELocalIconID.FENET).ToString())).ToArray();
                    getOtherSprite = getIconID[0];
                    break;
                case EIconId.APTG:
                    getIconID = sprites.Where(x => x.name == Path.GetFileNameWithoutExtension(((int)ELocalIconID.APTG).ToString())).ToArray();
                    getOtherSprite = getIconID[0];
                    break;
                case EIconId.CHT:
                    getIconID = sprites.Where(x => x.name == Path.GetFileNameWithoutExtension(((int)ELocalIconID.CHT).ToString())).ToArray();
                    getOtherSprite = getIconID[0];
                    break;
                case EIconId.HINET:
                    getIconID = sprites.Where(x => x.name == Path.GetFileNameWithoutExtension(((int)ELocalIconID.HINET).ToString())).ToArray();
                    getOtherSprite = getIconID[0];
                    break;
                default:
                    break;
            }
        }
        return getOtherSprite;

    }
}
