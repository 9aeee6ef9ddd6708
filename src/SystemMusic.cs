/// <summary>
/// 背景音樂列表
/// </summary>
public enum SystemMusic{
    /// <summary>
    /// 隨機
    /// </summary>
    [StringValue("1901030")]    
    RANDOM  = 0,

    /// <summary>
    /// 循環
    /// </summary>
    [StringValue("1901031")]
    LOOP    = 1,

    /// <summary>
    /// 音樂1
    /// </summary>
    [StringValue("1901032")]
    MU01    = 2,

    /// <summary>
    /// 音樂2
    /// </summary>
    [StringValue("1901033")]
    MU02    = 3,

    /// <summary>
    /// 音樂3
    /// </summary>
    [StringValue("1901034")]
    MU03    = 4
}
