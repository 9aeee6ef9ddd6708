/*
 * Holds the state of one slot session as Inspector-visible fields behind plain get/set properties,
 * and ResetGameData puts the fields back to their starting values.
 */
using UnityEngine;

public class LNSNGameData : MonoBehaviour
{
    public bool isNeedTestResult = false;

    public bool isWaitingBonus = false;

    public int TempBetCount { get => tempBetCount; set => tempBetCount = value; }
    /// <summary>
    /// Starts at -1 rather than 0, and a reset restores -1.
    /// </summary>
    [SerializeField] private int tempBetCount = -1;
    
    public LNSN_Game_State state = LNSN_Game_State.NOT_STARTED;

    public int BetCount { get => betCount; set => betCount = value; }
    [SerializeField] private int betCount = 0;

    public int BetMax { get => betMax; set => betMax = value; }
    [SerializeField] private int betMax = 0;

    public int[] GridSizeAry { get => gridSizeAry; set => gridSizeAry = value; }
    /// <summary>
    /// Five reel heights, 19 cells in total. A reset assigns a fresh array, so anything holding the
    /// old array keeps its contents.
    /// </summary>
    [SerializeField] private int[] gridSizeAry = new int[] { 3, 4, 5, 4, 3 };

    public bool IsJp { get => isJp; set => isJp = value; }
    [SerializeField] private bool isJp = false;

    public bool IsBonus { get => isBonus; set => isBonus = value; }
    [SerializeField] private bool isBonus = false;

    /// <summary> 更新計分板的分數 </summary>
    public int Score { get => score; set => score = value; }
    [SerializeField] private int score = 0;

    public int TempScore { get => tempScore; set => tempScore = value; }
    [SerializeField] private int tempScore = 0;

    /// <summary> 未填滿的個數 </summary>
    public int UnfullCount { get => unfullCount; set => unfullCount = value; }
    /// <summary>
    /// Not marked SerializeField, so Unity neither saves it nor shows it in the Inspector.
    /// </summary>
    private int unfullCount = 0;

    public LNSNAutoPlayData AutoPlayData { get => autoPlayData; set => autoPlayData = value; }
    [SerializeField] private LNSNAutoPlayData autoPlayData = new LNSNAutoPlayData();

    public LNSNAdjustData AdjustData { get => adjustData; set => adjustData = value; }
    [SerializeField] private LNSNAdjustData adjustData = new LNSNAdjustData();

    /// <summary>
    /// Resets every field declared here except adjustData, which keeps its tuned values across
    /// resets; the auto-play settings are replaced with a new default object.
    /// </summary>
    public void ResetGameData()
    {
        isNeedTestResult = false;
        isWaitingBonus = false;
        state = LNSN_Game_State.NOT_STARTED;
        betCount = 0;
        tempBetCount = -1;
        betMax = 0;
        gridSizeAry = new int[] { 3, 4, 5, 4, 3 };
        isJp = false;
        isBonus = false;
        score = 0;
        tempScore = 0;
        unfullCount = 0;
        autoPlayData = new LNSNAutoPlayData();
    }
}
