/*
 * Interprets an error code string from the server. SUCCESS returns true. Any other defined code
 * hides the waiting UI, is turned into a localized message from the string table, and is shown in
 * a message box chosen by MessageBoxPos. ChangeErrorCodeToString does the same lookup without any
 * UI. Codes missing from the table fall back to a generic format message or, failing that, to the
 * code's raw string value, which is only logged.
 */
using Protocol;

/// <summary>
/// 端遊訊息錯誤管理
/// </summary>
public class MessageErrorCodeManager
{
    private static MessageErrorCodeManager m_instance = null;

    #region ..ctor
    /// <summary> 建構子 </summary>
    public MessageErrorCodeManager() { }

    /// <summary> 單例 </summary>
    public static MessageErrorCodeManager instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new MessageErrorCodeManager();
            }
            return m_instance;
        }
    }

    #endregion

    /// <summary>
    /// 判別傳回 Error
    /// </summary>
    public bool CheckReturnSucess(string a_errorCode, MessageBoxPos pos = MessageBoxPos.Msg)
    {
        // Enum.Parse accepts a member name or a numeric string. A numeric string parses even when
        // no member has that value, which the IsDefined check below catches, while any other text
        // throws.
        MessageErrorCode messageErrorCode = (MessageErrorCode)System.Enum.Parse(typeof(MessageErrorCode), a_errorCode);
        string l_errorMsgStr = string.Empty;

        if (!System.Enum.IsDefined(typeof(MessageErrorCode), messageErrorCode))
        {
            l_errorMsgStr = "This ErrorCode not define : " + a_errorCode.ToString();
            Debuger.LogError(l_errorMsgStr);
        }
        else if (messageErrorCode == MessageErrorCode.SUCCESS)
        {
            return true;
        }
        else
        {
            UIManager.instance.SetWaitingUIshow(false);
            int tempErrorCode = -1;
            // If the string value is not numeric, TryParse sets tempErrorCode to 0 rather than
            // leaving it at -1.
            int.TryParse(CommonFunc.GetStringValue(messageErrorCode), out tempErrorCode);

            //取得字串
            l_errorMsgStr = StringTable_AMFConfig.instance.GetString(tempErrorCode);

            //狀況 protocal enum 有的 字串表沒有
            if (string.IsNullOrEmpty(l_errorMsgStr) && System.Enum.IsDefined(typeof(MessageErrorCode), tempErrorCode))
            {
                // This path runs only when the code's value is itself a defined MessageErrorCode.
                // The generic format string receives the original code, and tempErrorCode becomes
                // 11417 so that the Msg case below shows the window with the back-to-login
                // callbacks.
                string strErrorCodeException = StringTable_AMFConfig.instance.GetString(9000163);
                l_errorMsgStr = string.Format(strErrorCodeException, a_errorCode);
                tempErrorCode = 11417;
            }

            //取得字串
            if (string.IsNullOrEmpty(l_errorMsgStr))
            {
                // With still no text available, nothing is shown to the player and the raw value
                // is only logged.
                l_errorMsgStr = CommonFunc.GetStringValue(messageErrorCode);
                Debuger.LogError("Message Error Code : " + a_errorCode + " ==== " + l_errorMsgStr);
            }
            else
            {
                MessageBoxUI tMessageUI = UIManager.instance.GetUI<MessageBoxUI>(true);

                switch (pos)
                {
                    case MessageBoxPos.Msg:
                        if (tempErrorCode != 11417)
                            tMessageUI.ShowSystemWindow(l_errorMsgStr, MessageBoxType.BOX_OK, null, null, null, null, false, null, true, 7, 548);
                        else
                            tMessageUI.ShowSystemWindow(l_errorMsgStr, MessageBoxType.BOX_OK, MessageHandler.instance.ClickBackToLogin, null, null, null, false, MessageHandler.instance.ClickBackToLogin, true, 7, 548);

                        break;
                    case MessageBoxPos.ToLogin:
                        tMessageUI.ShowSystemWindow(l_errorMsgStr, MessageBoxType.BOX_OK, MessageHandler.instance.ClickBackToLogin, null, null, null, false, MessageHandler.instance.ClickBackToLogin, true, 7, 548);
                        break;
                    case MessageBoxPos.ToLobby:
                        tMessageUI.ShowLobbyWindow(l_errorMsgStr, MessageBoxType.BOX_OK);
                        break;
                    case MessageBoxPos.Chat:
                        if (messageErrorCode == MessageErrorCode.HONBO_ACTIVE_EXPIRE)
                            UIManager.instance.GetUI<OfficialRedMoney>(true).ShowRedMoneyIsZero();
                        else
                            tMessageUI.ShowChatWindow(l_errorMsgStr);
                        break;
                }
            }
        }

        // Every path except SUCCESS ends here, including undefined codes, so false means "not
        // successful" whether or not a message was shown.
        return false;
    }

    public string ChangeErrorCodeToString(int m_errorCode)
    {
        string l_errorMsgStr = string.Empty;
        MessageErrorCode messageErrorCode = (MessageErrorCode)System.Enum.Parse(typeof(MessageErrorCode), m_errorCode.ToString());

        int tempErrorCode = -1;
        int.TryParse(CommonFunc.GetStringValue(messageErrorCode), out tempErrorCode);

        string temp = StringTable_AMFConfig.instance.GetString(tempErrorCode);

        // Looks the text up a second time with the same code value; when the first lookup was
        // empty, the raw string value is returned instead.
        if (!string.IsNullOrEmpty(temp))
            l_errorMsgStr = StringTable_AMFConfig.instance.GetString(System.Convert.ToInt32(CommonFunc.GetStringValue(messageErrorCode)));
        else
            l_errorMsgStr = CommonFunc.GetStringValue(messageErrorCode);

        return l_errorMsgStr;
    }
}
