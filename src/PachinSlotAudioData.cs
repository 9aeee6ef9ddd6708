/// <summary>
/// Serializable so Unity can edit and save it. Its ints are codes checked at playback, e.g. StopID
/// matters only when AudioType is 3.
/// </summary>
[System.Serializable]
public struct PachinSlotAudioData {

    /// <summary>
    /// 點擊後動畫編號
    /// </summary>
    public int AnimIdx;

    /// <summary>
    /// 音效ID, 用來抓表來播音效
    /// </summary>
    public int AudioID;

    /// <summary>
    /// 音效分類, 1 = 一次性 2=長期 3=循環, 在播放時要判定
    /// </summary>
    public int AudioType;

    /// <summary>
    /// 點擊按鈕編號
    /// </summary>
    public int ButtonIdx;

    /// <summary>
    /// 播放類型, 0=不播 1=播列綴音效 2=播只取第一顆音效
    /// </summary>
    public int PlayType;

    /// <summary>
    /// 停音效ID, 用來抓表來停音效, 在 AudioType 為 3時 需要停止音效
    /// </summary>
    public int StopID;
}
