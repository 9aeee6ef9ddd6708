/*
 * Asks for an amount to pass to the controller's setSpeedCount, prefilled with the smaller of 100
 * and the vouchers held. CombinClick rejects an empty or non-positive entry, an entry above the
 * vouchers held, or one above 100. It also closes silently if the controller reports too few
 * vouchers, and otherwise sets the amount and closes.
 */
using System.Collections.Generic;
using UnityEngine;

public class Quanotra_speedAsk : MonoBehaviour
{
    public QuanotraController m_conTroller;

    public UnityEngine.UI.InputField m_InputFile;

    private int payCount = 100;

    void OnEnable()
    {
        HotKeyManager.Escmanger.Add(CloseWindow);
        payCount = 100;
        // With 40 vouchers held the field shows 40, and with 250 it shows 100.
        if (m_conTroller.getPlayer_Voucher < payCount)
        {
            payCount = m_conTroller.getPlayer_Voucher;
        }
        m_InputFile.text = payCount.ToString();
    }

    void OnDisable()
    {
        HotKeyManager.Escmanger.Remove(CloseWindow);
    }

    public void CombinClick()
    {
        MessageBoxUI instance = UIManager.instance.GetUI<MessageBoxUI>();
        if (string.IsNullOrEmpty(m_InputFile.text))
        {
            instance.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(6010048));
            return;
        }

        if (!int.TryParse(m_InputFile.text, out int speed) || speed <= 0)
        {
            instance.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(6010048));
            return;
        }

        if (m_conTroller.getPlayer_Voucher < speed)
        {
            instance.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(6010045));
            return;
        }

        // If the controller reports too few vouchers, the window closes without showing a message.
        if (!m_conTroller.IsVoucherEnough())
        {
            CloseWindow();
            return;
        }

        // The cap is checked after the holdings check, so an entry of 150 with 200 held is
        // rejected here.
        if (speed > 100)
        {
            instance.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(6010047));
            return;
        }

        m_conTroller.setSpeedCount(speed);
        CloseWindow();
    }

    public void CloseWindow()
    {
        this.gameObject.SetActive(false);
    }

}
