/// <summary>
/// Purchase platforms with explicit values GOOGLEPLAY = 0 and APPSTORE = 1.
/// </summary>
public enum PurchasePlatform {
    GOOGLEPLAY = 0,
    APPSTORE = 1,
}
