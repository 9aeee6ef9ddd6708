/*
 * Drives a head-icon picker made of selection slots: the first six are built-in icons, and the
 * seventh (index 6) shows a Facebook photo, a custom photo or an unknown placeholder, or is
 * hidden, depending on the source type. Awake must run before InitSelection, because it builds the
 * focus-image list that SelectImage indexes and binds each slot's click to its serial number.
 * InitSelection lays out the menu, picks the starting slot and, outside character creation, wires
 * the confirm and cancel buttons. Confirming sends the string from NowSelect to the server, and
 * the response hides the picker and updates head icons when no error is reported.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeadIconSelector : MonoBehaviour
{
    /// <summary>
    /// Source of the seventh slot's picture; it decides whether that slot is clickable and what
    /// NowSelect returns for it.
    /// </summary>
    public enum emSourceType
    {
        FacebookImg = 0,    //從FB抓的頭像(組合為fb id)
        Unknow = 1,         //未知頭像
        DontShow = 2,       //遊戲遊玩中不需顯示頭像
        Custom = 3,         //客製化頭像
    }

    /// <summary>
    /// Values equal a slot's serial number, so slot index i maps to value i + 1, and OtherSource
    /// (7) is the slot at index 6.
    /// </summary>
    public enum emImageType
    {
        Icon_1 = 1,
        Icon_2 = 2,
        Icon_3 = 3,
        Icon_4 = 4,
        Icon_5 = 5,
        Icon_6 = 6,
        OtherSource = 7,
    }

    /// <summary>
    /// Returned by NowSelect when the seventh slot is picked while the source is Custom.
    /// </summary>
    public const string CUSTOM_MARK = "custom";

    [SerializeField]
    private Transform[] m_AllSelections;

    [SerializeField]
    private RectTransform m_MenuBG;

    [SerializeField]
    private RectTransform m_DefaultIconRoot;

    [SerializeField]
    private GameObject m_CustomUnknow;

    [SerializeField]
    private GameObject m_CustomImgRoot;

    [SerializeField]
    private Image m_CustomImg;

    [SerializeField]
    private Button m_ConfirmBtn;

    [SerializeField]
    private Button m_CancelBtn;

    /// <summary>
    /// Set by InitSelection; it changes cancel behaviour, skips the button wiring, and lets the
    /// click handlers from Awake drop a custom photo.
    /// </summary>
    private bool mIsFromCreatePlayer = false;

    private emImageType mNowSelection = emImageType.Icon_1;

    private emSourceType mSourceType = emSourceType.Unknow;

    /// <summary>
    /// Holds one child named focus per entry of m_AllSelections, in the same order; SelectImage
    /// relies on both lists having equal length.
    /// </summary>
    private System.Collections.Generic.List<GameObject> mAllFocusImgList = new System.Collections.Generic.List<GameObject>();

    public string GetDefaultIconName()
    {
        return "head1";
    }

    /// <summary>
    /// Every source case turns the seventh slot's EventTriggerListener on or off, so clicks on that
    /// slot only register for FacebookImg and Custom. _newPhoto is only read in the Custom case.
    /// </summary>
    public void InitSelection(bool _isFromCreatePlayer, emImageType _defaultSelect, emSourceType _sourceType, Sprite _newPhoto = null)
    {
        mIsFromCreatePlayer = _isFromCreatePlayer;
        //最後一個為客製化選項
        int _lastSelIdx = 6;

        //記錄來源
        mSourceType = _sourceType;

        //初始化客製化顯示
        bool _bCustomNeedSmallFrame = false;
        switch (mSourceType)
        {
            //未知狀態下不顯示客製化選項
            case emSourceType.Unknow:
                {
                    m_CustomUnknow.transform.parent.gameObject.SetActive(true);
                    m_CustomUnknow.SetActive(true);
                    m_CustomImgRoot.SetActive(false);
                    // Disabling the listener keeps the placeholder visible but unselectable.
                    m_AllSelections[_lastSelIdx].GetComponent<EventTriggerListener>().enabled = false;
                    break;
                }
            //不顯示客製化選項
            case emSourceType.DontShow:
                {
                    m_CustomUnknow.transform.parent.gameObject.SetActive(false);
                    m_AllSelections[_lastSelIdx].GetComponent<EventTriggerListener>().enabled = false;
                    // With the custom slot hidden, the menu shrinks further below.
                    _bCustomNeedSmallFrame = true;
                    break;
                }
            //顯示FB頭像為客製化選項
            case emSourceType.FacebookImg:
                {
                    m_CustomUnknow.transform.parent.gameObject.SetActive(true);
                    m_CustomUnknow.SetActive(false);
                    m_CustomImgRoot.SetActive(true);
                    // The picture is looked up by the current Facebook user id, which NowSelect
                    // also returns for this slot.
                    m_CustomImg.sprite = User.instance.Get_Sprite_Facephoto(FacebookController.Instance.UserData.id);
                    m_AllSelections[_lastSelIdx].GetComponent<EventTriggerListener>().enabled = true;
                    break;
                }
            //顯示客製化後的頭像為選項
            case emSourceType.Custom:
                {
                    m_CustomUnknow.transform.parent.gameObject.SetActive(true);
                    m_CustomUnknow.SetActive(false);
                    m_CustomImgRoot.SetActive(true);
                    m_CustomImg.sprite = _newPhoto;
                    m_AllSelections[_lastSelIdx].GetComponent<EventTriggerListener>().enabled = true;
                    break;
                }
        }

        // Uses width 550 with the icon row at zero when the seventh slot is hidden; otherwise
        // width 650 with the row shifted 93 to the left. The block is skipped if either reference
        // is unassigned.
        if (m_MenuBG != null && m_DefaultIconRoot != null)
        {
            if (_bCustomNeedSmallFrame)
            {
                m_MenuBG.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 550f);
                m_DefaultIconRoot.anchoredPosition = Vector2.zero;
            }
            else
            {
                m_MenuBG.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 650f);
                m_DefaultIconRoot.anchoredPosition = new Vector2(-93f, 0f);
            }
        }

        //顯示預設頭像
        SelectImage(_defaultSelect);

        //非建立角色流程需要確認和取消
        if (!mIsFromCreatePlayer)
        {
            // Removing listeners first keeps repeated InitSelection calls from stacking duplicate
            // handlers, and restores the buttons after OnConfirm cleared them.
            m_ConfirmBtn.onClick.RemoveAllListeners();
            m_ConfirmBtn.onClick.AddListener(OnConfirm);

            m_CancelBtn.onClick.RemoveAllListeners();
            m_CancelBtn.onClick.AddListener(OnCancel);
        }
    }

    /// <summary>
    /// Built-in icons give headN, e.g. Icon_3 gives head3. The seventh slot gives the Facebook id,
    /// CUSTOM_MARK, or unknow for any other source.
    /// </summary>
    public string NowSelect()
    {
        //選到客製化頭像
        if (mNowSelection == emImageType.OtherSource)
        {
            switch (mSourceType)
            {
                case emSourceType.FacebookImg: return FacebookController.Instance.UserData.id;
                case emSourceType.Custom: return CUSTOM_MARK;
                default: return "unknow";
            }
        }

        return string.Format("head{0}", (int)mNowSelection);
    }

    public bool IsSelectMale()
    {
        // Icon_4 to Icon_6 return true, and so does OtherSource, since 7 is above 3; Icon_1 to
        // Icon_3 return false.
        return ((int)mNowSelection) > 3;
    }

    #region UnityFunc
    private void Awake()
    {
        mAllFocusImgList = new System.Collections.Generic.List<GameObject>();
        for (int i = 0; i < m_AllSelections.Length; ++i)
        {
            mAllFocusImgList.Add(m_AllSelections[i].Find("focus").gameObject);
            // Copied on each iteration so every click handler keeps its own serial number instead
            // of sharing the loop counter.
            int _serNum = i + 1;
            EventTriggerListener.Get(m_AllSelections[i].gameObject).onClick = delegate(GameObject obj) {
                //選中的項目
                emImageType _selType = (HeadIconSelector.emImageType)_serNum;
                // Clicking the slot that is already selected does nothing.
                if (mNowSelection != _selType)
                {
                    //建立角色流程中帶客製化選項
                    if (mIsFromCreatePlayer &&
                        mNowSelection == emImageType.OtherSource &&
                        mSourceType == emSourceType.Custom)
                    {
                        Debuger.Log("清除客製化頭像");
                        // Leaving a custom photo during character creation re-runs InitSelection
                        // and selects the clicked slot. The custom slot is replaced by the
                        // Facebook photo if an id exists, or by the unknown placeholder otherwise.
                        bool _bHasFbPhoto = !string.IsNullOrEmpty(FacebookController.Instance.UserData.id);
                        InitSelection(true, (emImageType)_serNum, 
                            _bHasFbPhoto ? emSourceType.FacebookImg : emSourceType.Unknow, 
                            null);
                    }
                    else
                    {
                        SelectImage((emImageType)_serNum);
                    }
                }
            };
            ButtonEffectSoundListener.SetButtonSound(m_AllSelections[i].gameObject,
                EffectSound.UI_Pick, EffectSound.None);
        }
    }
    #endregion

    private void SelectImage(emImageType _type)
    {
        // Converts serial to index, e.g. Icon_2 gives index 1. That slot grows to 1.2 scale with
        // its focus shown; all others return to scale 1 with focus hidden.
        int _idx = ((int)_type - 1);
        for (int i = 0; i < m_AllSelections.Length; ++i)
        {
            //選中的項目
            if (i == _idx)
            {
                m_AllSelections[i].localScale = Vector3.one * 1.2f;
                mAllFocusImgList[i].SetActive(true);
            }
            else
            {
                m_AllSelections[i].localScale = Vector3.one;
                mAllFocusImgList[i].SetActive(false);
            }
        }

        mNowSelection = _type;
        Debuger.Log(string.Format("目前選擇 {0}", this.NowSelect()));
    }

    #region UIEvent
    //請server紀錄目前選擇頭像
    private void OnConfirm()
    {
        // Clearing both buttons stops a second request until InitSelection wires them again.
        m_ConfirmBtn.onClick.RemoveAllListeners();
        m_CancelBtn.onClick.RemoveAllListeners();

        CFacePhotoChangeRequest uChangeRequest = new CFacePhotoChangeRequest();
        uChangeRequest.setFacephoto(this.NowSelect());
        MessageHandler.instance.send(MessageTypeID.C_FACE_PHOTO_CHANGE_REQUEST, MessageTypeID.S_FACE_PHOTO_CHANGE_RESPONSE, uChangeRequest, OnServerResponse);
    }

    /// <summary>
    /// In character creation the photo UI is hidden; otherwise it is fetched and shown again.
    /// </summary>
    private void OnCancel()
    {
        //來源為建立角色流程直接回上一個UI
        if (mIsFromCreatePlayer)
        {
            UIManager.instance.HideUI<PhotoTakerUI>();
        }
        else
        {
            //回到門口頭像
            PhotoTakerUI _photoTakerUI = UIManager.instance.GetUI<PhotoTakerUI>(true);
            _photoTakerUI.showUI();
        }
    }

    /// <summary>
    /// The picker and the player info are hidden whether or not HandleError reports a problem;
    /// icons change only when it returns true.
    /// </summary>
    private void OnServerResponse(object _msg)
    {
        SFacePhotoChangeResponse uResponse = _msg as SFacePhotoChangeResponse;
        
        //隱藏頭像選取
        PhotoTakerUI _photoTakerUI = UIManager.instance.GetUI<PhotoTakerUI>(true);
        _photoTakerUI.hideUI();
        
        //更新所有頭像
        if (_photoTakerUI.HandleError(uResponse.getErrorCode()))
        {
            _photoTakerUI.ChangeAllHeadIcon(uResponse.getResultFacePhoto());
        }

        //隱藏玩家個人資訊
        UIManager.instance.HideUI<PlayerInfoUI>();
    }
    #endregion
}
