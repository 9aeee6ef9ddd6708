using System;
using System.Collections.Generic;

/// <summary>
/// Shows the alerts the server pushes: each line is its string-table text with the arguments filled
/// in, a time argument (milliseconds) given in the unit its format type names.
/// </summary>
public static class ServerAlertMessageService
{
    private static readonly long[] s_UnitMs = { 1, 1000L, 60000L, 3600000L, 86400000L, 31536000000L };

    public static void SetAlertMessageInfo(List<SServerAlertInfo> infos)
    {
        if (infos == null || infos.Count == 0)
        {
            return;
        }
        List<string> lines = new List<string>();
        foreach (SServerAlertInfo info in infos)
        {
            List<string> contents = info.getFormatContents() ?? new List<string>();
            List<int> types = info.getFormatTypes();
            object[] args = new object[contents.Count];
            for (int i = 0; i < args.Length; i++)
            {
                int type = types != null && i < types.Count ? types[i] : SServerAlertInfo.FORMAT_STRING;
                args[i] = type == SServerAlertInfo.FORMAT_STRING ? contents[i] : (object)(Convert.ToInt64(contents[i]) / s_UnitMs[type]);
            }
            lines.Add(string.Format(StringTable_AMFConfig.instance.GetString(info.getStringTableID()), args));
        }
        UIManager.instance.GetUI<MessageBoxUI>(true).ShowSystemWindow(string.Join("\n", lines.ToArray()), MessageBoxType.BOX_OK);
    }
}
