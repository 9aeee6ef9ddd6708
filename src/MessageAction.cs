/*
 * Static gateway the rest of the program uses to reach one NetSocketManager. initial stores the
 * manager, sendMessage encodes a message under a module identifier chosen by ModuleIDType and
 * sends it, and the other methods forward connection and key-exchange queries. The query wrappers
 * answer as disconnected, or as still in the handshake, when no manager is set. sendMessage calls
 * the manager directly, so initial must have run first.
 */
using System.IO;

public class MessageAction
{
    /// <summary>
    /// Read only for ModuleIDType.DYNAMIC; nothing here assigns it, so dynamic sends use whatever
    /// other code has stored, which is empty by default.
    /// </summary>
    public static string moduleID = string.Empty;
    //各遊戲館模組化,的identifier
    public static string moduleID_login = string.Empty;
    //聊天室模組id
    public static string moduleID_chat = "chatmodule";
    //號盒的
    public static string moduleID_honbo = "honbo";
    // 遊戲自行設定
    public static string moduleID_gameType = string.Empty;
    public static string moduleID_lobby = "gamelobby";
    public static string moduleID_webplatform = "webplatform";
 
    public static string moduleID_rankhandler = "rankhandler";
    public static string moduleID_lottery = "lottery";

    public static NetSocketManager manager;

    public MessageAction()
    {
    }

    public static void initial(NetSocketManager socket)
    {
        // Called from the NetSocketManager constructor, so the most recently constructed manager
        // replaces any earlier one.
        manager = socket;
    }

    /// <summary>
    /// 傳送訊息,,,可選是否更換moduleID
    /// 聊天室時
    /// </summary>
    /// <param name="messageType">訊息種類</param>
    /// <param name="message">訊息內容</param>
    /// <param name="moduleIDType">使用的moduleID種類</param>
    /// <param name="gameTypeMID">遊戲館的moduleID</param>
    /// <returns>是否送出成功</returns>
    public static bool sendMessage(int messageType, object message, ModuleIDType moduleIDType, string gameTypeMID = "")
    {
        // If moduleIDType matches no case, this empty stream is still passed to SendData.
        MemoryStream stream = new MemoryStream();
        switch (moduleIDType)
        {
            case ModuleIDType.DYNAMIC:
                stream = H2oCoderManager.encodeByte(message, messageType, moduleID);
                break;
            case ModuleIDType.GAME_TYPE_ONLY:
                if (gameTypeMID == string.Empty)
                {
                    Debuger.LogError("sendMessage():遊戲館的moduleID未被正確設置!!");
                    return false;
                }
                //同遊戲類型ID
                moduleID_gameType = gameTypeMID;
                stream = H2oCoderManager.encodeByte(message, messageType, moduleID_gameType);
                break;
            case ModuleIDType.CHAT_ONLY:
                stream = H2oCoderManager.encodeByte(message, messageType, moduleID_chat);
                break;
            case ModuleIDType.HONBO:
                stream = H2oCoderManager.encodeByte(message, messageType, moduleID_honbo);
                break;
            case ModuleIDType.LOBBY:
                stream = H2oCoderManager.encodeByte(message, messageType, moduleID_lobby);
                break;
            case ModuleIDType.WEB_PLATFORM:
                stream = H2oCoderManager.encodeByte(message, messageType, moduleID_webplatform);
                break;
            case ModuleIDType.RANKHANDLER:
                stream = H2oCoderManager.encodeByte(message, messageType, moduleID_rankhandler);
                break;
            case ModuleIDType.LOTTERY:
                stream = H2oCoderManager.encodeByte(message, messageType, moduleID_lottery);
                break;
        }
        // Returns SendData's result. It is false when the connect did not succeed, when no handler
        // matches the key-exchange status, or when the send returns less than one byte or throws.
        return manager.SendData(stream);
    }

    public static bool Reconnect()
    {
        if (manager != null)
        {
            return manager.Reconnect();
        }
        return false;
    }

    public static void Disconnect()
    {
        if (manager != null)
        {
            manager.Disconnect();
        }
    }

    public static bool IsConnected()
    {
        if (manager != null)
        {
            return manager.IsConnected();
        }
        return false;
    }

    public static bool IsCheckConnect()
    {
        if (manager != null)
        {
            return manager.IsCheckSocketConnect();
        }
        return false;
    }

    public static bool IsKeyChangeCompleted()
    {
        if (manager != null)
        {
            return manager.IsKeyChangeCompleted();
        }

        return false;
    }

    public static int GetKeyChangeState()
    {
        if (manager != null)
        {
            return manager.GetKeyChangeState();
        }

        // With no manager, the reported state is the handshake state, the same value Disconnect
        // restores.
        return NetConstance.STATUS_HAND_SHAKE;
    }
}
