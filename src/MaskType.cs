public enum MaskType
{
    /// <summary>
    /// None has value 0 and is the default.
    /// </summary>
    None = 0,           //客戶端測試
    iPhoneX = 1,        //IOS螢幕
    iPad = 2,           //IOS螢幕
    AndroidPad = 3,     //Android螢幕
}
