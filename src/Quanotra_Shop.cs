/*
 * Sells vouchers for money through a confirmation dialog. When the window opens, it caches the
 * hall price and prefills the amount with the number of vouchers the player lacks. CombinClick
 * validates the amount and asks the player to confirm. The yes callback, REQUEST, then sends the
 * purchase using the count that CombinClick parsed into the shared field. RESPONSE refreshes the
 * controller's voucher total and closes the window on success, while RecvTimeOut reports a
 * timeout; both hide the waiting indicator.
 */
using System.Collections.Generic;
using UnityEngine;


public class Quanotra_Shop : MonoBehaviour
{
    public UnityEngine.UI.Text Title;

    public UnityEngine.UI.Text Info;

    public UnityEngine.UI.InputField m_InputFile;

    public ButtonEx CombinBtn;

    public ButtonEx CancleBtn;

    public QuanotraController m_conTroller;

    public GameObject Mask;

    /// <summary>
    /// Price of one voucher, read from the controller each time the window opens.
    /// </summary>
    private int Shop_Money = 0;

    /// <summary>
    /// Set by the TryParse in CombinClick and read later by REQUEST, so it must hold the confirmed
    /// amount when the yes button fires.
    /// </summary>
    private int count;

    void OnEnable()
    {
        HotKeyManager.Escmanger.Add(CloseWindow);
        Shop_Money = m_conTroller.getGameHallprice;
        count = 0;
        // The prefill is the shortfall: for example, 30 needed with 12 held gives "18", and a zero
        // or negative shortfall leaves the field empty.
        int num = m_conTroller.getPayNum - m_conTroller.getPlayer_Voucher;
        if (num > 0)
        {
            m_InputFile.text = num.ToString();
        }
        else
        {
            m_InputFile.text = string.Empty;
        }

        // OnDisable undoes both this hotkey mode and the Esc registration.
        HotKeyManager.NowUse = HotKeyManager.UseKey.KeyB;
    }

    void OnDisable()
    {
        HotKeyManager.Escmanger.Remove(CloseWindow);
        HotKeyManager.NowUse = HotKeyManager.UseKey.none;
    }

    public void CloseWindow()
    {
        this.gameObject.SetActive(false);
    }

    public void CombinClick()
    {
        MessageBoxUI instance = UIManager.instance.GetUI<MessageBoxUI>();
        if (string.IsNullOrEmpty(m_InputFile.text))
        {
            instance.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(6010022));
            return;
        }
        if (!int.TryParse(m_InputFile.text, out count) || count <= 0)
        {
            instance.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(6010023));
            return;
        }
        // The total cost is count times the unit price, so 18 vouchers at 500 need 9000 money.
        if (User.instance.userData.Money < count * Shop_Money)
        {
            instance.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(11200));
            return;
        }

        // The total is shown with group separators, and REQUEST runs only if the player confirms.
        instance.ShowSystemWindow(string.Format(StringTable_AMFConfig.instance.GetString(6010024), (count * Shop_Money).ToString("N0")), MessageBoxType.BOX_YES_NO, null, REQUEST);
    }

    void REQUEST(object obj)
    {
        CQuanotraBuyVoucherRequest request = new CQuanotraBuyVoucherRequest();
        request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        request.setHalltype(m_conTroller.getGameHallType);
        request.setCount((int)count);

        MessageHandler.instance.send(MessageTypeID.C_QUANOTRA_BUY_VOUCHER_REQUEST, MessageTypeID.S_QUANOTRA_BUY_VOUCHER_RESPONSE, request, RESPONSE, RecvTimeOut);

    }

    void RESPONSE(object obj)
    {
        SQuanotraBuyVoucherResponse response = obj as SQuanotraBuyVoucherResponse;
        UIManager.instance.SetWaitingUIshow(false);
        if (response == null)
        {
            return;
        }

        // On a failed error code the window stays open, so the player can try again.
        if (MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString()) == false)
        {
            return;
        }
        m_conTroller.UpdatePlayer_Voucher();
        CloseWindow();
    }

    void RecvTimeOut(object obj)
    {
        MessageBoxUI instance = UIManager.instance.GetUI<MessageBoxUI>();
        instance.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(6010026));
        UIManager.instance.SetWaitingUIshow(false);
    }
}
