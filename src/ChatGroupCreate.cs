/*
 * Sends a create-group request with the typed name and the public toggle's state, and opens the
 * new group's room if the reply passes the error check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChatGroupCreate : MonoBehaviour
{
    [SerializeField]
    private ChatMain chatmain;

    [SerializeField]
    private InputField groupName;

    [SerializeField]
    private Toggle publicToggle;

    private void OnEnable()
    {
        // Fires the toggle's EventTrigger click handlers with a null event each time this object
        // is enabled.
        publicToggle.GetComponent<UnityEngine.EventSystems.EventTrigger>().OnPointerClick(null);
    }

    public void OnSave()
    {
        StartCoroutine(OnSaveCroutine());
    }

    private IEnumerator OnSaveCroutine()
    {
        // The request carries an empty password and an empty list of names.
        var save = new MessageHandler.Send<GroupMessage>(MessageTypeID.C_CREATE_GROUP, new GroupMessage(groupName.text, string.Empty, publicToggle.isOn, new List<string>()));

        yield return save;

        if (MessageErrorCodeManager.instance.CheckReturnSucess(save.result.errorCode.ToString(), MessageBoxPos.Chat) == false) { yield break; }

        // The room is built from the reply's channel, group name and name fields.
        var group = new GroupRoomData(save.result.channel, save.result.groupName, save.result.name);
        chatmain.GroupRoom.Open(group);
    }
}
