/// <summary>
/// 為了不需要重複宣告這兩個東西
/// </summary>
internal interface ISingletonMonoBehaviour
{
    /// <summary>
    /// 是否需要DontDestroyOnLoad
    /// </summary>
    bool isSingletonObject { get; }
}
