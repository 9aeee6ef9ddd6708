/*
 * Sends a rename request for the change-name card set by setItemSn and, on success, stores the
 * name the server returns as the player's nickname. setItemSn must be called before OK is pressed,
 * or the request goes out with a null sn. Cancel and a successful rename both destroy the window,
 * so each instance is used once.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rename window of the change-name card: sends the new name with the card's sn and takes the name the server returns.
/// </summary>
public class ChangeNameWindow : MonoBehaviour
{
    public InputField m_NameInput;
    public Button m_OkBtn;
    public Button m_CancelBtn;
    private string m_ItemSn;

    private void Awake()
    {
        m_OkBtn.onClick.AddListener(ClickOk);
        m_CancelBtn.onClick.AddListener(CloseWindow);
    }

    public void setItemSn(string itemSn)
    {
        m_ItemSn = itemSn;
    }

    private void ClickOk()
    {
        // Only null or empty text is stopped, silently; the text is otherwise sent exactly as
        // typed, spaces included.
        if (string.IsNullOrEmpty(m_NameInput.text))
        {
            return;
        }
        CUseChangeNameCardRequest request = new CUseChangeNameCardRequest();
        request.setItemSn(m_ItemSn);
        request.setName(m_NameInput.text);
        MessageHandler.instance.send(MessageTypeID.C_ZONE_USE_CHANGE_NAME_CARD_REQUEST, MessageTypeID.S_ZONE_USE_CHANGE_NAME_CARD_RESPONSE, request, RecvChangeName);
    }

    private void RecvChangeName(object obj)
    {
        SUseChangeNameCardResponse response = obj as SUseChangeNameCardResponse;
        // A null reply or a failed error code leaves the window open; CheckReturnSucess shows the
        // error in the Msg box.
        if (response == null || !MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            return;
        }
        // The server's returned name is stored, not the typed text.
        User.instance.userData.NickName = response.getName();
        CloseWindow();
    }

    private void CloseWindow()
    {
        Destroy(gameObject);
    }
}
