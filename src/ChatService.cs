/*
 * Runs the customer-service pane: one broadcast handler receives staff and player lines, and the
 * offline lines fetched at init go through the same handler. Every line is added to the list; a
 * visible pane redraws and scrolls, a hidden one counts other people's lines on the badge. Opening
 * the pane clears the badge and redraws the stored lines.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The customer-service talk: the lines left while offline, then each new one; staff lines that come
/// while the pane is hidden count as unread.
/// </summary>
public class ChatService : MonoBehaviour
{
    [SerializeField]
    private ChatMain chatmain;
    [SerializeField]
    private LoopListView listView;
    [SerializeField]
    private InputField input;
    [SerializeField]
    private ChatRedCount redCount;

    public IEnumerator Init()
    {
        // The listener is registered before the offline fetch, so lines arriving during the wait
        // are also kept.
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_SERVICE_SYS_RESPONSE, r => OnMessage(r as ChatServiceResponse));
        var send = new MessageHandler.Send<CustomerSerivceOfflineMessage>(MessageTypeID.C_GET_CUSTOMER_SERVICE_OFFLINE_MESSAGE, null);
        yield return send;
        foreach (ChatServiceResponse line in send.result.offlineList)
        {
            OnMessage(line);
        }
    }

    private void OnMessage(ChatServiceResponse line)
    {
        ChatMessage message = new ChatMessage() { name = line.getName(), words = line.getMsg(), nowTime = line.getTime() };
        // Lines are kept in memory only, in arrival order; nothing goes to the SQL store.
        listView.items.Add(new ChatMessageRecords(message, TalkType.Service));
        if (gameObject.activeInHierarchy)
        {
            listView.Refresh();
            listView.looplistView.MovePanelToItemIndex(int.MaxValue, 0);
        }
        else if (message.name != User.instance.userData.NickName)
        {
            // Own lines never raise the badge, even while hidden.
            redCount.count++;
            if (chatmain.isOpen == false)
            {
                UIManager.instance.ShowUI<RemindChatWindow>().ReceiverMessage(string.Empty, message.name, message.words, TalkType.Service);
            }
        }
    }

    private void OnEnable()
    {
        redCount.count = 0;
        listView.Refresh();
    }

    /// <summary>
    /// The sent line is not added here; it appears only when a service reply broadcast brings it
    /// back.
    /// </summary>
    public void OnSend()
    {
        if (string.IsNullOrEmpty(input.text.Trim())) { return; }
        ChatServiceRequest request = new ChatServiceRequest();
        request.setMsg(input.text);
        MessageHandler.instance.send(MessageTypeID.C_SERVICE_SYS_REQUEST, request);
        input.text = string.Empty;
    }
}
