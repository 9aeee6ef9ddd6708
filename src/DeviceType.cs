/// <summary>
/// Index into UtilityConfig's XML_* tables: APK is the store build (_GOOGLE), APK_TestPlay the
/// side-loaded one (_APK).
/// </summary>
public enum DeviceType
{
    APK = 1,
    APK_TestPlay = 2,
}
