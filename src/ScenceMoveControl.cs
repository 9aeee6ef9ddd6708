/// <summary>
/// Maps a zone module id back to its game type (BasicSetting).
/// </summary>
public static class ScenceMoveControl
{
    public static string GetGameTypeFromModuleID(string moduleID)
    {
        foreach (var pair in BasicSetting_AMFConfig.instance.GetGameTypeTable())
        {
            if (pair.Value.sModuleID == moduleID)
            {
                return pair.Key;
            }
        }
        return string.Empty;
    }
}
