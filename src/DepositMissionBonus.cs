/*
 * Drives one bonus box in the deposit mission list: its coin amount, its look for the available,
 * claimed and not-yet-started states, and its purchase button. SetData must come before Init,
 * because Init reads the bonus data to set the text and the state. A click passes several blocking
 * checks, then asks DepositMissionManager to verify the mission schedule. A coroutine waits for
 * that check and then requests a purchase order or reports a mismatch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UCSS.Protocol;

public class DepositMissionBonus : MonoBehaviour
{
    private SDepositExchangeBonus bonusData;
    [SerializeField]
    private Image backgroundImg;
    [SerializeField]
    private Text coinText;
    [SerializeField]
    private Image arrowImg;
    [SerializeField]
    private Image passImg;
    [SerializeField]
    private Button purchaseButton;
    [SerializeField]
    private GameObject backgroundObj;
    [SerializeField]
    private GameObject maskObj;
    [SerializeField]
    private Text dayText;
    [SerializeField]
    private Animation forcusAnimation;

    /// <summary>
    /// Order id passed to DepositMissionManager on purchase. It is set by Init.
    /// </summary>
    private string purchaseID;
    /// <summary>
    /// Read by SetBackgroundStatus, so it must be set before Init to take effect.
    /// </summary>
    public bool isFirstBox = false;
    /// <summary>
    /// Set only by SetBackgroundStatus, and never reset there, so Init must run before clicks are
    /// checked.
    /// </summary>
    public bool isNotYetStarted = false;



    void Start()
    {
    }
    void Update()
    {
    }
    public void SetData(SDepositExchangeBonus p_bonusData)
    {
        bonusData = p_bonusData;
    }
    public void Init(string p_purchaseID)
    {
        SetCoinText();
        SetBackgroundStatus();
        purchaseID = p_purchaseID;
    }
    private void SetCoinText()
    {
        string _textStr = bonusData.getGoldCoin().ToString();
        coinText.text = _textStr;
    }
    public void SetDayText(string p_str)
    {
        dayText.text = p_str;
    }
    public void SwitchDayTextObj(bool p_switch)
    {
        dayText.gameObject.SetActive(p_switch);
    }
    private void SetBackgroundStatus()
    {
        // Available and not yet claimed: the button is active, the focus animation plays, and the
        // normal material is used.
        if (bonusData.IsAvailable() && !bonusData.IsChecked())
        {
            purchaseButton.interactable = true;
            passImg.gameObject.SetActive(false);
            forcusAnimation.Play();
            backgroundImg.material = null;
        }
        else if (!bonusData.IsAvailable() && bonusData.IsChecked())
        {
            purchaseButton.interactable = false;
            passImg.gameObject.SetActive(true);
            forcusAnimation.Stop();
            backgroundImg.material = UtilityConfig.GetGameSetting().GaryMat;
        }
        else
        {
            // Any other flag combination counts as not yet started. The first box keeps its focus
            // animation for users below the required VIP level, and the rest stay still.
            if (isFirstBox && (User.instance.userData.VIP < DepositMissionManager.instance.availableVIPLevel))
            {
                purchaseButton.interactable = true;
                passImg.gameObject.SetActive(false);
                forcusAnimation.Play();
                backgroundImg.material = null;
            }
            else
            {
                purchaseButton.interactable = true;
                passImg.gameObject.SetActive(false);
                forcusAnimation.Stop();
                backgroundImg.material = null;
            }
            isNotYetStarted = true;
        }
    }
    public void PurchasButtonClick()
    {
        // Purchases are refused while a bet is in progress, before the VIP and start checks.
        if (GameManager.instance.IsPlayingInBetState())
        {
            string _exMsg = StringTable_AMFConfig.instance.GetString(1301038);
            MessageBoxUI _ui = UIManager.instance.GetUI<MessageBoxUI>();
            _ui.ShowSystemWindow(_exMsg, MessageBoxType.BOX_OK);
            return;
        }

        if (User.instance.userData.VIP < DepositMissionManager.instance.availableVIPLevel)
        {
            string _exMsg = StringTable_AMFConfig.instance.GetString(60200594);
            MessageBoxUI _ui = UIManager.instance.GetUI<MessageBoxUI>();
            _ui.ShowLobbyWindow(_exMsg, MessageBoxType.BOX_OK);
            return;
        }

        if (isNotYetStarted)
        {
            string _exMsg = StringTable_AMFConfig.instance.GetString(8000214);
            MessageBoxUI _ui = UIManager.instance.GetUI<MessageBoxUI>();
            _ui.ShowLobbyWindow(_exMsg, MessageBoxType.BOX_OK);
            return;
        }
        // The schedule check runs elsewhere, and its result is read by the coroutine below.
        DepositMissionManager.instance.CheckNowMissionScheduleIsMatch();
        StartCoroutine(IePurchasButtonClick());


    }

    public IEnumerator IePurchasButtonClick()
    {
        // Waits at least one frame, then polls each frame until the manager marks the schedule as
        // checked.
        yield return null;
        while (DepositMissionManager.instance.isMissionScheduleChecked == false)
        {
            yield return null;

        }
        if (DepositMissionManager.instance.nowMissionScheduleIsMatch == false)
        {
            string _exMsg = StringTable_AMFConfig.instance.GetString(1301051);
            MessageBoxUI _ui = UIManager.instance.GetUI<MessageBoxUI>();

            // Both the confirm callback and the later callback reload the deposit data through
            // GetDepositRespose.
            _ui.ShowSystemWindow(_exMsg, MessageBoxType.BOX_OK, (o) =>
            {
                DepositMissionManager.instance.GetDepositRespose();
            }, null, null, null, false, (o) =>
             {
                 DepositMissionManager.instance.GetDepositRespose();
             }, true);

        }
        else
        {

            DepositMissionManager.instance.ReqPurchaseOrderID(purchaseID);
            // Records this box's coin amount on the manager alongside the order request.
            DepositMissionManager.instance.thisTimeCanGetCoin = bonusData.getGoldCoin();
        }
    }
    public void SwitchArrowImgActive(bool p_switch)
    {
        arrowImg.gameObject.SetActive(p_switch);
    }
    public void ChangeButtonImage(Sprite p_sprite)
    {
        backgroundImg.sprite = p_sprite;
    }
    public void SetSpace()
    {
        // Turns the box into an empty spacer by hiding its mask and coin text.
        maskObj.SetActive(false);
        coinText.gameObject.SetActive(false);
    }
}
