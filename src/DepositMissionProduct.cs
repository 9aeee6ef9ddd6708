/*
 * Builds the three-tier mission board from the top, mid and bot products given to SetData. Init,
 * which does nothing unless all three are set, fills the cycle counters, looks up each tier's
 * final gift item, rebuilds the bonus boxes, resets the scroll, writes prices and greys out
 * finished tiers. All boxes go under one content transform in top, mid, bot order, each tier
 * padded with spacer boxes to the longest tier's length, and day labels go on the first row one
 * frame later. The gift buttons pass the looked-up items to DepositMissionPage.instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DepositMissionProduct : MonoBehaviour
{
    /// <summary>
    /// Filled only by SetData; every method below relies on Init's null check having passed.
    /// </summary>
    SDepositExchangeProduct missionProductDataTop;
    SDepositExchangeProduct missionProductDataMid;
    SDepositExchangeProduct missionProductDataBot;
    [SerializeField] Transform scrollbarContent;
    [SerializeField] ScrollRect scrollbar;
    [SerializeField] GameObject purchaseBoxPrefab;
    [SerializeField] Text cyclesCountTopText;
    [SerializeField] Text cyclesCountMidText;
    [SerializeField] Text cyclesCountBotText;
    /// <summary>
    /// Button sprites per tier: Lv1 for top, Lv2 for mid, Lv3 for bot boxes.
    /// </summary>
    [SerializeField] Sprite coinImage_Lv1;
    [SerializeField] Sprite coinImage_Lv2;
    [SerializeField] Sprite coinImage_Lv3;
    [SerializeField] Text topPriceText;
    [SerializeField] Text midPriceText;
    [SerializeField] Text botPriceText;
    /// <summary>
    /// Shown in place of the counter texts when a tier's limit cycles is 0.
    /// </summary>
    [SerializeField] Text cyclesCountInfiniteTopText;
    [SerializeField] Text cyclesCountInfiniteMidText;
    [SerializeField] Text cyclesCountInfiniteBotText;
    /// <summary>
    /// Get the grey material, with their pass objects shown, once every bonus of the tier is
    /// checked (see SetRightInfo).
    /// </summary>
    [SerializeField] Image rightTopInfoImage;
    [SerializeField] Image rightMidInfoImage;
    [SerializeField] Image rightBotInfoImage;
    [SerializeField] GameObject rightTopPassObj;
    [SerializeField] GameObject rightMidPassObj;
    [SerializeField] GameObject rightBotPassObj;
    /// <summary>
    /// Looked up in SetFinalGift and handed to the detail window by the gift button handlers; unset
    /// until Init has run.
    /// </summary>
    ItemData finalGiftItemDataTop;
    ItemData finalGiftItemDataMid;
    ItemData finalGiftItemDataBot;
  
    void Start()
    {
        
    }
    void Update()
    {
        
    }

    public void SetData(SDepositExchangeProduct p_topProductdata, SDepositExchangeProduct p_midProductdata, SDepositExchangeProduct p_botProductdata)
    {
        missionProductDataTop = p_topProductdata;
        missionProductDataMid = p_midProductdata;
        missionProductDataBot = p_botProductdata;
    }
    /// <summary>
    /// Order matters: SetPurchaseList calls GetMaxCount on the stored lists, and SetNowSchedule()
    /// with no argument puts the scroll back at 0 until the caller sets the real position.
    /// </summary>
    public void Init()
    {
        if (missionProductDataTop == null || missionProductDataMid == null || missionProductDataBot == null)
        {
            return;
        }
        SetCyclesText();
        SetFinalGift();
        SetPurchaseList();
        SetNowSchedule();
        SetLeftInfo();
        SetRightInfo();

    }
    private void SetCyclesText()
    {
        // A limit of 0 is shown with the infinite label; any other limit as current and limit
        // filled into string 60200590.
        if (missionProductDataTop.getLimitCycles() != 0)
        {
            cyclesCountTopText.gameObject.SetActive(true);
            cyclesCountInfiniteTopText.gameObject.SetActive(false);
            cyclesCountTopText.text = string.Format(StringTable_AMFConfig.instance.GetString(60200590), missionProductDataTop.getCurrentCycles().ToString(), missionProductDataTop.getLimitCycles().ToString());
        }
        else
        {
            cyclesCountTopText.gameObject.SetActive(false);
            cyclesCountInfiniteTopText.gameObject.SetActive(true);
            // The infinite label is the first four characters of the same format string, so that
            // string needs at least four characters.
            cyclesCountInfiniteTopText.text = StringTable_AMFConfig.instance.GetString(60200590).Substring(0,4);
        }

        if (missionProductDataMid.getLimitCycles() != 0)
        {
            cyclesCountMidText.gameObject.SetActive(true);
            cyclesCountInfiniteMidText.gameObject.SetActive(false);
            cyclesCountMidText.text = string.Format(StringTable_AMFConfig.instance.GetString(60200590), missionProductDataMid.getCurrentCycles().ToString(), missionProductDataMid.getLimitCycles().ToString());
        }
        else
        {
            cyclesCountMidText.gameObject.SetActive(false);
            cyclesCountInfiniteMidText.gameObject.SetActive(true);
            cyclesCountInfiniteMidText.text = StringTable_AMFConfig.instance.GetString(60200590).Substring(0, 4);
        }

        if (missionProductDataBot.getLimitCycles() != 0)
        {
            cyclesCountBotText.gameObject.SetActive(true);
            cyclesCountInfiniteBotText.gameObject.SetActive(false);
            cyclesCountBotText.text = string.Format(StringTable_AMFConfig.instance.GetString(60200590), missionProductDataBot.getCurrentCycles().ToString(), missionProductDataBot.getLimitCycles().ToString());
        }
        else
        {
            cyclesCountBotText.gameObject.SetActive(false);
            cyclesCountInfiniteBotText.gameObject.SetActive(true);
            cyclesCountInfiniteBotText.text = StringTable_AMFConfig.instance.GetString(60200590).Substring(0, 4);
        }
    }
    private void SetFinalGift()
    {
         // Each tier's final gift ID is resolved to an ItemData once here, not on every button
         // click.
         finalGiftItemDataTop = ItemBoxController.Instance.GetItem(missionProductDataTop.getFinalGiftItem());
         finalGiftItemDataMid = ItemBoxController.Instance.GetItem(missionProductDataMid.getFinalGiftItem());
         finalGiftItemDataBot = ItemBoxController.Instance.GetItem(missionProductDataBot.getFinalGiftItem());

    }
    private void SetPurchaseList()
    {
        // Old boxes are destroyed before the new ones are made; Unity defers the actual removal to
        // the end of the frame.
        CleanOldObj();
        List<SDepositExchangeBonus> _topMissionDataList = missionProductDataTop.getBonusList();
        List<SDepositExchangeBonus> _midMissionDataList = missionProductDataMid.getBonusList();
        List<SDepositExchangeBonus> _botMissionDataList = missionProductDataBot.getBonusList();
        // If any tier's list is null the board stays empty after the clean-up.
        if(_topMissionDataList == null || _midMissionDataList == null || _botMissionDataList == null)
        {
            return;
        }
        // Every tier fills exactly this many children, real boxes first and spacers after, so the
        // content holds three times this count. Example: top 5, mid 3, bot 4 gives 5+0, 3+2 and
        // 4+1 boxes, 15 in all.
        int _totolMaxCount = GetMaxCount();

        for (int i = 0; i < _topMissionDataList.Count; i++)
        {
            GameObject _purchaseBoxObj = Instantiate(purchaseBoxPrefab);
            DepositMissionBonus _depositMissionBonus = _purchaseBoxObj.GetComponent<DepositMissionBonus>();
            // Passing false keeps the prefab's local layout instead of its world position.
            _purchaseBoxObj.transform.SetParent(scrollbarContent,false);
            _depositMissionBonus.SetData(_topMissionDataList[i]);
            _depositMissionBonus.Init(missionProductDataTop.getPurchaseID());
            _depositMissionBonus.ChangeButtonImage(coinImage_Lv1);
            // Marks the first box of a tier; the last box of a tier hides its arrow, as do all
            // spacers.
            if (i == 0)
            {
                _depositMissionBonus.isFirstBox = true;
            }
            if(i == _topMissionDataList.Count - 1)
            {
                _depositMissionBonus.SwitchArrowImgActive(false);
            }
        }

        if (_topMissionDataList.Count < _totolMaxCount)
        {
            for (int i = 0; i < _totolMaxCount - _topMissionDataList.Count; i++)
            {
                GameObject _purchaseBoxObj = Instantiate(purchaseBoxPrefab);
                DepositMissionBonus _depositMissionBonus = _purchaseBoxObj.GetComponent<DepositMissionBonus>();
                _purchaseBoxObj.transform.SetParent(scrollbarContent, false);
                _depositMissionBonus.SetSpace();
                _depositMissionBonus.SwitchArrowImgActive(false);
            }
        }

        for (int i = 0; i < _midMissionDataList.Count; i++)
        {
            GameObject _purchaseBoxObj = Instantiate(purchaseBoxPrefab);
            DepositMissionBonus _depositMissionBonus = _purchaseBoxObj.GetComponent<DepositMissionBonus>();
            _purchaseBoxObj.transform.SetParent(scrollbarContent, false);
            _depositMissionBonus.SetData(_midMissionDataList[i]);
            _depositMissionBonus.Init(missionProductDataMid.getPurchaseID());
            _depositMissionBonus.ChangeButtonImage(coinImage_Lv2);
            if (i == 0)
            {
                _depositMissionBonus.isFirstBox = true;
            }
            if (i == _midMissionDataList.Count - 1)
            {
                _depositMissionBonus.SwitchArrowImgActive(false);
            }
        }
        if (_midMissionDataList.Count < _totolMaxCount)
        {
            for (int i = 0; i < _totolMaxCount - _midMissionDataList.Count; i++)
            {
                GameObject _purchaseBoxObj = Instantiate(purchaseBoxPrefab);
                DepositMissionBonus _depositMissionBonus = _purchaseBoxObj.GetComponent<DepositMissionBonus>();
                _purchaseBoxObj.transform.SetParent(scrollbarContent, false);
                _depositMissionBonus.SetSpace();
                _depositMissionBonus.SwitchArrowImgActive(false);
            }
        }

        for (int i = 0; i < _botMissionDataList.Count; i++)
        {
            GameObject _purchaseBoxObj = Instantiate(purchaseBoxPrefab);
            DepositMissionBonus _depositMissionBonus = _purchaseBoxObj.GetComponent<DepositMissionBonus>();
            _purchaseBoxObj.transform.SetParent(scrollbarContent, false);
            _depositMissionBonus.SetData(_botMissionDataList[i]);
            _depositMissionBonus.Init(missionProductDataBot.getPurchaseID());
            _depositMissionBonus.ChangeButtonImage(coinImage_Lv3);
            if (i == 0)
            {
                _depositMissionBonus.isFirstBox = true;
            }
            if (i == _botMissionDataList.Count - 1)
            {
                _depositMissionBonus.SwitchArrowImgActive(false);
            }
        }
        if (_botMissionDataList.Count < _totolMaxCount)
        {
            for (int i = 0; i < _totolMaxCount - _botMissionDataList.Count; i++)
            {
                GameObject _purchaseBoxObj = Instantiate(purchaseBoxPrefab);
                DepositMissionBonus _depositMissionBonus = _purchaseBoxObj.GetComponent<DepositMissionBonus>();
                _purchaseBoxObj.transform.SetParent(scrollbarContent, false);
                _depositMissionBonus.SetSpace();
                _depositMissionBonus.SwitchArrowImgActive(false);
            }
        }
        // Started last so the labels are applied a frame later, when the destroyed boxes are gone
        // and only the new ones remain as children.
        StartCoroutine(SetDayText(_totolMaxCount));
    }
    IEnumerator SetDayText(int p_maxCount)   //day文字資料排序(需再生成BOX之後呼叫)
    {
        yield return null;
        // Boxes were appended as last child in creation order, so the first p_maxCount entries are
        // the top tier's boxes and its spacers.
        DepositMissionBonus[] _ConponentArr = scrollbarContent.GetComponentsInChildren<DepositMissionBonus>();
        for (int i = 0; i < p_maxCount; i++)
        {
            // Only positions 0 to 4 get a label; a tier longer than five leaves the rest
            // unlabelled.
            switch (i)
            {
                case 0:
                    _ConponentArr[i].SetDayText(StringTable_AMFConfig.instance.GetString(60200584));
                    _ConponentArr[i].SwitchDayTextObj(true);
                    break;
                case 1:
                    _ConponentArr[i].SetDayText(StringTable_AMFConfig.instance.GetString(60200585));
                    _ConponentArr[i].SwitchDayTextObj(true);
                    break;
                case 2:
                    _ConponentArr[i].SetDayText(StringTable_AMFConfig.instance.GetString(60200586));
                    _ConponentArr[i].SwitchDayTextObj(true);
                    break;
                case 3:
                    _ConponentArr[i].SetDayText(StringTable_AMFConfig.instance.GetString(60200587));
                    _ConponentArr[i].SwitchDayTextObj(true);
                    break;
                case 4:
                    _ConponentArr[i].SetDayText(StringTable_AMFConfig.instance.GetString(60200588));
                    _ConponentArr[i].SwitchDayTextObj(true);
                    break;
            }
        }
    }
    /// <summary>
    /// 0 is the left edge of the horizontal scroll and 1 the right; Init calls this with the
    /// default, DepositMissionPage with its computed value.
    /// </summary>
    public void SetNowSchedule(float p_nowSchedule = 0)
    {
        scrollbar.horizontalNormalizedPosition = p_nowSchedule;
    }
    private void SetLeftInfo()
    {
        // Each tier's price text comes from the purchase entry whose ID equals the tier's purchase
        // ID; a tier with no match keeps its old text, and with several matches the last wins,
        // since the loop never stops early.
        List<IPurchaseItemInfo> _iapItemList = DepositMissionManager.instance.GetPurchaseDataList();
        for (int i = 0; i < _iapItemList.Count; i++)
        {
            if (missionProductDataTop.getPurchaseID() == _iapItemList[i].getId())
            {
                topPriceText.text = string.Format(StringTable_AMFConfig.instance.GetString(60200583), _iapItemList[i].getFromValueNum().ToString());

            }
            if (missionProductDataMid.getPurchaseID() == _iapItemList[i].getId())
            {
                midPriceText.text = string.Format(StringTable_AMFConfig.instance.GetString(60200583), _iapItemList[i].getFromValueNum().ToString());
            }
            if (missionProductDataBot.getPurchaseID() == _iapItemList[i].getId())
            {
                botPriceText.text = string.Format(StringTable_AMFConfig.instance.GetString(60200583), _iapItemList[i].getFromValueNum().ToString());
            }
        }
    }
    private void SetRightInfo()
    {
        if (missionProductDataTop.getBonusList() == null || missionProductDataMid.getBonusList() == null || missionProductDataBot.getBonusList() == null)
        {
            return;
        }
        for (int i = 0; i < missionProductDataTop.getBonusList().Count; i++)
        {
            // The condition reduces to "not checked": the first unchecked bonus restores the
            // normal material, hides the pass object and stops. Only if every bonus is checked
            // does the tier end grey with the pass shown. An empty list changes nothing.
            if (missionProductDataTop.getBonusList()[i].IsAvailable() && !missionProductDataTop.getBonusList()[i].IsChecked() || !missionProductDataTop.getBonusList()[i].IsAvailable() && !missionProductDataTop.getBonusList()[i].IsChecked())
            {
                rightTopInfoImage.material = null;
                rightTopPassObj.SetActive(false);
                break;
            }
            else 
            {
                rightTopInfoImage.material = UtilityConfig.GetGameSetting().GaryMat;
                rightTopPassObj.SetActive(true);
            }
        }
        for (int i = 0; i < missionProductDataMid.getBonusList().Count; i++)
        {
            if (missionProductDataMid.getBonusList()[i].IsAvailable() && !missionProductDataMid.getBonusList()[i].IsChecked() || !missionProductDataMid.getBonusList()[i].IsAvailable() && !missionProductDataMid.getBonusList()[i].IsChecked())
            {
                rightMidInfoImage.material = null;
                rightMidPassObj.SetActive(false);
                break;
            }
            else
            {
                rightMidInfoImage.material = UtilityConfig.GetGameSetting().GaryMat;
                rightMidPassObj.SetActive(true);
            }
        }
        for (int i = 0; i < missionProductDataBot.getBonusList().Count; i++)
        {
            if (missionProductDataBot.getBonusList()[i].IsAvailable() && !missionProductDataBot.getBonusList()[i].IsChecked() || !missionProductDataBot.getBonusList()[i].IsAvailable() && !missionProductDataBot.getBonusList()[i].IsChecked())
            {
                rightBotInfoImage.material = null;
                rightBotPassObj.SetActive(false);
                break;
            }
            else 
            {
                rightBotInfoImage.material = UtilityConfig.GetGameSetting().GaryMat;
                rightBotPassObj.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Returns the largest of the three tier lengths, e.g. mid 3, bot 4, top 5 gives 5; it reads
    /// the lists without a null check, so callers check first.
    /// </summary>
    public int GetMaxCount()
    {
        int _maxCount = missionProductDataMid.getBonusList().Count;
        int _maxCount2 = missionProductDataBot.getBonusList().Count;
        int _maxCount3 = missionProductDataTop.getBonusList().Count;
        if (_maxCount >=_maxCount3)
        {
            _maxCount3 = _maxCount;
        }
        if (_maxCount2 >= _maxCount3)
        {
             _maxCount3= _maxCount2;
        }
        return _maxCount3;
    }
    private void CleanOldObj()
    {
        // Because Destroy is deferred, the child count does not shrink inside the loop and each
        // index still points at a child.
        for (int i = 0; i < scrollbarContent.GetChildCount(); i++)
        {
        Destroy(scrollbarContent.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Current horizontal scroll position, from 0 to 1.
    /// </summary>
    public float GetScrollbarHorizontalValue()
    {
        return scrollbar.horizontalNormalizedPosition;
    }
    /// <summary>
    /// Opens the detail window with the top tier's gift; the mid and bot handlers below do the same
    /// for their tiers.
    /// </summary>
    public void FinalGiftTopButtonClick()
    {
        DepositMissionPage.instance.OpenFinalGiftItemData(finalGiftItemDataTop);
    }
    public void FinalGiftMidButtonClick()
    {
        DepositMissionPage.instance.OpenFinalGiftItemData(finalGiftItemDataMid);
    }
    public void FinalGiftBotButtonClick()
    {
        DepositMissionPage.instance.OpenFinalGiftItemData(finalGiftItemDataBot);
    }
}
