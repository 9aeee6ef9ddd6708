using System.Collections.Generic;

/// <summary>
/// The server's common settings: fetched when the lobby opens, then kept up to date by the server's
/// pushes. Values are raw strings.
/// </summary>
public class CommonSettingsTool
{
    private readonly Dictionary<int, string> m_Settings = new Dictionary<int, string>();

    public void Init()
    {
        MessageHandler.instance.send(MessageTypeID.C_GET_COMMON_SETTINGS_REQUEST, MessageTypeID.S_GET_COMMON_SETTINGS_RESPONSE, null, Receive);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_UPDATE_COMMON_SETTINGS_TO_CLIENTS, Receive);
    }

    private void Receive(object obj)
    {
        SUpdateCommonSettingsMessage msg = obj as SUpdateCommonSettingsMessage;
        if (msg == null || msg.getUpdateSettings() == null)
        {
            return;
        }
        foreach (KeyValuePair<int, string> pair in msg.getUpdateSettings())
        {
            m_Settings[pair.Key] = pair.Value;
        }
    }

    public string GetSettingValue(CommonSettingsType type)
    {
        string value;
        return m_Settings.TryGetValue((int)type, out value) ? value : null;
    }
}
