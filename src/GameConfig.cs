using System;
/// <summary>
/// 設置伺服器位置
/// </summary>
[Serializable]
public class GameConfig
{
    /// <summary>
    /// 伺服器位置
    /// </summary>
    public string serverPath;
    /// <summary>
    /// 檔案伺服器位置
    /// </summary>
    public string fileServerPath;
    /// <summary>
    /// 遊戲版本
    /// </summary>
    public string gameVersion;
}
