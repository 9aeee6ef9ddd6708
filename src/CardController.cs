using UnityEngine;

/// <summary>
/// 卡片中只有數字的卡片值
/// </summary>
public enum YZWZ_SMB
{
    /// <summary>
    /// 空值
    /// </summary>
    NONE = 0,
    //福
    SA = 1,
    //祿
    SB = 2,
    //壽
    SC = 3,
    //喜
    SD = 4,
    //財
    SE = 5,
    //A
    A = 6,
    //K
    K = 7,
    //Q
    Q = 8,
    //J
    J = 9,
    //10
    C10 = 10,
    //9
    C9 = 11,
    //WILD
    WILD = 12,
    //BONUS
    BONUS = 13,
}

/// <summary>
/// 遊戲狀態
/// </summary>
public enum YZWZ_Game_State
{
    // 如果還沒開始
    NOT_STARTED,
    // 沒按Stop然後不是看FREE_GAME 或者 還在旋轉的才可以
    STARTED,
    // 用來確保接收TCP回傳資料跟進行清理
    RECEIVE_RESPONSE,
    // 停輪按鈕按下後，自動
    STOP_ALL_SLOT,
    // 用來殺掉autoplay用的，為避免時序問題
    STOP_AUTOPLAY,
    // 殺掉autoplay再開始算分
    STOP_AUTOPLAY_GETSCORE,
    // 抓到想要的結果後，計分開始
    SHOW_RESULT,
    // 停輪後，通知外部可以開始取分
    GetSCORE,
    // 沒有獎金的停輪狀況
    Get_SCORE_NOT,
    // 寶箱獎勵遊戲暫停
    BONUS_GAME_ONPAUSE
}
