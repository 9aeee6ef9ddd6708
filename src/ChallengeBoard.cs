/*
 * Runs the guess round that follows a win. The player either takes the current score or challenges
 * and guesses small or big, and the server's reply sets the new score, the revealed tile and
 * whether play goes on. WaitingPlayer drives the round: it seeds the score and tile history, then
 * polls once per frame until isEnd, choosing for the player when the counter times out or
 * auto-play is on. The button handlers flip isBeting and isEnd, while SendMessage and
 * ShowBetResult apply each reply and bring back the challenge button after a one-second timer.
 * SetScoreUI keeps remainPercent in step with the score, and PlayFirecracker reads it to burn the
 * fuse down.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChallengeBoard : MonoBehaviour
{
    /// <summary>
    /// Limit on the history strip. When it is full, CreateHistoryTile destroys the oldest,
    /// rightmost tile before adding the new one.
    /// </summary>
    private const int m_MaxHistoryTileCount = 5;

    #region UI 參考
    
    public MGDH_Controller main;
    public GameObject smallBtn;
    public GameObject bigBtn;
    public GameObject smallBtnDummyBlack;
    public GameObject smallBtnDummyGlow;
    public GameObject smallBtnDummyNormal;
    public GameObject bigBtnDummyBlack;
    public GameObject bigBtnDummyGlow;
    public GameObject bigBtnDummyNormal;
    public GameObject challengeBtn;
    public GameObject challengeBtnGlow;
    public GameObject scoreBtn;
    public GameObject scoreBtnGlow;
    public GameObject normalBG;
    public GameObject daManGuanBG;
    public GameObject daManGuanTwinkleBG;
    public TileData mainTile;
    public GameObject mahjongGlow;
    public RectTransform tileHistoryPos;
    public Text scoreText;
    public List<GameObject> firecrackers;
    public GameObject fireSfx;
    public RectTransform line;
    
    #endregion

    #region 參數
    /// <summary>
    /// ShowScoreAnim uses these two values to get its step count: 0.8 / 0.0333 ≈ 24.02, truncated
    /// to 24 steps of 0.0333 s each.
    /// </summary>
    private float totalTime        = 0.8f;
    private float perFrameTime     = 0.0333f;
    private int   fromNum;
    private int   targetNum;
    /// <summary>
    /// Spacing in the history strip. The tile at index i sits at x = i * 93.
    /// </summary>
    private int   tileWidth        = 93;
    private bool  isBeting;
    private bool  isEnd;
    /// <summary>
    /// Starts true and is changed only by a server reply. If the player takes the score without
    /// guessing, EndProcess still plays the score count-down.
    /// </summary>
    private bool  isWin            = true;
    /// <summary>
    /// Holds 1 − score/maxScore, floored at 0. PlayFirecracker waits on it to decide how many
    /// firecrackers to burn.
    /// </summary>
    private float remainPercent    = 1f;
    private bool  isDaManGuanMode  = false;

    private bool m_bSmallBtnPress = false;
    private bool m_bBigBtnPress   = false;
    private bool m_bChallengeHover = false;
    private bool m_bSocreHover    = false;

    private List<GameObject> tileHistory = new List<GameObject>();

    private Vector2 initLineWH;
    /// <summary>
    /// -999999 means no pending timer. Otherwise this holds the TimerManager id that ShowBetResult
    /// got when it scheduled EnableChallengeBtn, so OnScoreBtnClick can cancel it.
    /// </summary>
    private int m_iEventIndex = -999999;
    #endregion

    #region API
    /// <summary>
    /// SetButtonState ignores a repeat of the current state. Leaving NORMAL ends the glow loop in
    /// ButtonTwinkleScoreChallenge.
    /// </summary>
    private enum ButtonState
    {
        NONE           = 0,
        NORMAL         = 1,
        TWINKLE        = 2,
        CLICKSMALL     = 3,
        CLICKBIG       = 4,
        DOWNSMALL      = 5,
        DOWNBIG        = 6,
        UPSMALL        = 7,
        UPBIG          = 8,
    }

    private long        score;
    private int         maxScore;
    /// <summary>
    /// Defaults to NONE, so the first SetButtonState(NORMAL) is applied. The glow coroutines keep
    /// reading it to know when to stop.
    /// </summary>
    private ButtonState oldState;
    #endregion

#region 內部函數
    /// <summary>
    /// Exactly one of the two backgrounds is active at a time. While this is true, Update blinks
    /// the twinkle background.
    /// </summary>
    private bool IsDaManGuanMode
    {
        get
        {
            return isDaManGuanMode;
        }
        set
        {
            isDaManGuanMode = value;

            normalBG.SetActive(!isDaManGuanMode);
            daManGuanBG.SetActive(isDaManGuanMode);
        }
    }

    private void Awake()
    {
        EventTriggerListener.Get(smallBtn).onClick += OnSmallBtnClick;
        ButtonEffectSoundListener.SetButtonSound(smallBtn, EffectSound.UI_Confirm, EffectSound.UI_Choose);
        EventTriggerListener.Get(bigBtn).onClick += OnBigBtnClick;
        ButtonEffectSoundListener.SetButtonSound(bigBtn, EffectSound.UI_Confirm, EffectSound.UI_Choose);

        EventTriggerListener.Get(smallBtn).onEnter += OnSmallBtnEnter;
        EventTriggerListener.Get(smallBtn).onExit += OnSmallBtnExist;
        EventTriggerListener.Get(smallBtn).onDown += OnSmallBtnDown;
        EventTriggerListener.Get(smallBtn).onUp += OnSmallBtnUp;

        EventTriggerListener.Get(bigBtn).onEnter += OnBigBtnEnter;
        EventTriggerListener.Get(bigBtn).onExit += OnBigBtnExist;
        EventTriggerListener.Get(bigBtn).onDown += OnBigBtnDown;
        EventTriggerListener.Get(bigBtn).onUp += OnBigBtnUp;


        EventTriggerListener.Get(challengeBtn).onClick += OnChallengeBtnClick;
        EventTriggerListener.Get(challengeBtn).onEnter += OnChallengeEnter;
        EventTriggerListener.Get(challengeBtn).onExit += OnChallengeExist;
        ButtonEffectSoundListener.SetButtonSound(challengeBtn, EffectSound.UI_Confirm, EffectSound.UI_Choose);
        EventTriggerListener.Get(scoreBtn).onClick += OnScoreBtnClick;
        EventTriggerListener.Get(scoreBtn).onEnter += OnScoreEnter;
        EventTriggerListener.Get(scoreBtn).onExit += OnScoreExist;
        ButtonEffectSoundListener.SetButtonSound(scoreBtn, EffectSound.UI_Confirm, EffectSound.UI_Choose);
        mainTile.Show(false);

        // The line's starting size is the full-length fuse. PlayFirecracker scales its height down
        // from it.
        initLineWH = line.sizeDelta;
    }

    float timeTotal = 0;

    private void Update()
    {
        if(IsDaManGuanMode)
        {
            timeTotal += Time.deltaTime;

            // Toggles roughly every 0.3 s. The time left over past 0.3 s is dropped, because the
            // total is reset to zero rather than reduced.
            if(timeTotal > 0.3f)
            {
                daManGuanTwinkleBG.SetActive(!daManGuanTwinkleBG.activeSelf);
                timeTotal = 0;
            }
        }
    }

    /// <summary>
    /// Coroutine for the whole round. It returns only after the player or the timeout has ended the
    /// round and EndProcess has finished.
    /// </summary>
    public IEnumerator WaitingPlayer(MGDHInfo initInfo, ChowPongResultInfo handleTileResult)
    {
        AudioManager.instance.BGM_Change(BGM.BGM_Guess_List, 0.8f, true);

        // huMoney is parsed as a float and then truncated, so "1234.5" becomes 1234.
        long pkScore = (long) float.Parse(handleTileResult.huMoney);
        // maxScore must be set before SetScoreUI, because SetScoreUI divides by it.
        maxScore     = main.config.maxPKMoney;
        IsDaManGuanMode = initInfo.isDaManGuan;

        SetScoreUI(pkScore);
        score = pkScore;

        SetButtonState(ButtonState.NORMAL);

        // Each call inserts at the front, so the last pkHistory entry ends up leftmost. With more
        // than five entries, only the newest five remain.
        for (int i = 0; i < handleTileResult.pkHistory.Count; i++)
        {
            CreateHistoryTile(handleTileResult.pkHistory[i]);
        }

        main.counterInst.StartCounter(main.config.maxPkWaitTime);
        
        while (!isEnd)
        {
            // After a challenge, a timeout or auto-play guesses for the player. Otherwise it takes
            // the score, waiting half a second first under auto-play.
            if (main.counterInst.OnTime() || main.IsAutoPlay)
            {
                if (isBeting)
                {
                    // The upper bound is exclusive, so rand is 0 or 1, giving small or big with
                    // equal odds.
                    int rand = Random.Range(0, 2);

                    if (rand == 0)
                    {
                        OnSmallBtnClick(null);
                    }
                    else
                    {
                        OnBigBtnClick(null);
                    }
                }
                else
                {
                    if(main.IsAutoPlay)
                        yield return new WaitForSeconds(0.5f);
                    
                    OnScoreBtnClick(null);
                }
            }

            yield return null;
        }

        // Runs once isEnd is set, by the score button or by a reply that ends the round.
        main.counterInst.Stop();
        yield return StartCoroutine(EndProcess());
    }

    private void SetButtonState(ButtonState state)
    {
        // A repeated state is dropped. This keeps a second NORMAL from starting a second glow loop
        // while the first one is still running.
        if (oldState == state)
        {
            return;
        }

        oldState = state;

        switch (state)
        {
            case ButtonState.NORMAL:
                {
                    smallBtnDummyNormal.SetActive(false);
                    bigBtnDummyNormal.SetActive(false);
                    
                    smallBtnDummyGlow.SetActive(false);
                    bigBtnDummyGlow.SetActive(false);

                    // The alternating glow keeps running for as long as oldState stays NORMAL.
                    StartCoroutine(ButtonTwinkleScoreChallenge());
                }
                break;
            case ButtonState.TWINKLE:
                {
                    smallBtnDummyNormal.SetActive(true);
                    bigBtnDummyNormal.SetActive(true);
                }
                break;
            case ButtonState.CLICKSMALL:
                {
                    smallBtnDummyGlow.SetActive(false);
                    smallBtnDummyNormal.SetActive(true);
                    
                    bigBtnDummyGlow.SetActive(false);
                    bigBtnDummyNormal.SetActive(false);
                }
                break;
            case ButtonState.CLICKBIG:
                {
                    smallBtnDummyGlow.SetActive(false);
                    smallBtnDummyNormal.SetActive(false);
                    
                    bigBtnDummyGlow.SetActive(false);
                    bigBtnDummyNormal.SetActive(true);
                }
                break;
            // The DOWN states set a press flag, which stops the hover handlers from lighting the
            // glow while the button is held. The UP states clear it.
            case ButtonState.DOWNSMALL:
                {
                    m_bSmallBtnPress = true;
                    smallBtnDummyBlack.SetActive(false);
                    smallBtnDummyGlow.SetActive(false);
                    
                    smallBtnDummyNormal.SetActive(true);
                }
                break;
            case ButtonState.DOWNBIG:
                {
                    m_bBigBtnPress = true;
                    bigBtnDummyBlack.SetActive(false);
                    bigBtnDummyGlow.SetActive(false);
                    
                    bigBtnDummyNormal.SetActive(true);
                }
                break;
            case ButtonState.UPSMALL:
                {
                    m_bSmallBtnPress = false;
                    smallBtnDummyBlack.SetActive(true);
                    smallBtnDummyGlow.SetActive(false);
                    smallBtnDummyNormal.SetActive(true);
                }
                break;
            case ButtonState.UPBIG:
                {
                    m_bBigBtnPress = false;
                    bigBtnDummyBlack.SetActive(true);
                    bigBtnDummyGlow.SetActive(false);
                    bigBtnDummyNormal.SetActive(true);
                }
                break;
            default:
                break;
        }
    }

    private IEnumerator ButtonTwinkle()
    {
        smallBtnDummyNormal.SetActive(true);
        bigBtnDummyNormal.SetActive(true);

        bool smallGlow = true;

        while (oldState == ButtonState.TWINKLE)
        {
            smallBtnDummyGlow.SetActive(smallGlow);
            bigBtnDummyGlow.SetActive(!smallGlow);

            smallGlow = !smallGlow;

            yield return new WaitForSeconds(0.25f);
        }

        yield return null;
    }

    /// <summary>
    /// Every 0.25 s, the glow alternates between the score and challenge buttons. Hovering either
    /// button turns off both glows, and an inactive button's glow is left alone.
    /// </summary>
    private IEnumerator ButtonTwinkleScoreChallenge()
    {
        bool bScoreGlow = true;
        while (oldState == ButtonState.NORMAL)
        {
            bool bSomeBtnHover = m_bChallengeHover || m_bSocreHover;
            if (bSomeBtnHover)
            {
                scoreBtnGlow.SetActive(false);
                challengeBtnGlow.SetActive(false);
            }

            if (scoreBtn.activeSelf && !bSomeBtnHover)
                scoreBtnGlow.SetActive(bScoreGlow);

            if (challengeBtn.activeSelf && !bSomeBtnHover)
                challengeBtnGlow.SetActive(!bScoreGlow);

            bScoreGlow = !bScoreGlow;
            yield return new WaitForSeconds(0.25f);
        }

        yield return null;
    }

    /// <summary>
    /// Burns the firecrackers from the last index down. Each one waits until remainPercent falls to
    /// its level, i / Count. With 5 firecrackers and the score at half of maxScore (remainPercent
    /// 0.5), levels 0.8 and 0.6 burn, and level 0.4 waits. The coroutine stops if the round ends
    /// while it is waiting.
    /// </summary>
    private IEnumerator PlayFirecracker()
    {
        for (int i = firecrackers.Count - 1; i >= 0; i--)
        {
            float curLevel = (float) i / firecrackers.Count;

            while (remainPercent > curLevel)
            {
                if (isEnd)
                {
                    yield break;
                }

                yield return null;
            }

            // Over 0.3 s, the spark object rises 45 units and the line shrinks to curLevel of its
            // starting height. After that, the crack sound plays and the firecracker is hidden.
            float moveTime = 0.3f;
            Vector3 pos    = fireSfx.transform.localPosition;
            var i1 = fireSfx.transform.DOLocalMoveY(pos.y + 45, moveTime).SetEase(Ease.Linear);
            var i2 = line.DOSizeDelta(new Vector2(initLineWH.x, initLineWH.y * curLevel), moveTime);

            yield return new WaitForSeconds(moveTime);

            AudioManager.instance.EffectSound_Play(EffectSound.UI_FireCrack);
            firecrackers[i].SetActive(false);
        }

        yield return null;
    }

    /// <summary>
    /// Opens the guess. It hides the score and challenge panels and the revealed tile, and sets
    /// isBeting so that a timeout makes a random guess. The counter is restarted for the new
    /// decision.
    /// </summary>
    private void OnChallengeBtnClick(GameObject go)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.Play_Guess);

        smallBtn.SetActive(true);
        bigBtn.SetActive(true);
        challengeBtn.SetActive(false);
        scoreBtn.SetActive(true);

        mahjongGlow.SetActive(false);

        scoreBtnGlow.SetActive(false);
        challengeBtnGlow.SetActive(false);
        challengeBtn.transform.parent.gameObject.SetActive(false);
        scoreBtn.transform.parent.gameObject.SetActive(false);

        mainTile.Show(false);
        isBeting = true;
        SetButtonState(ButtonState.TWINKLE);
        main.counterInst.StartCounter(main.config.maxPkWaitTime);
    }

    /// <summary>
    /// Cancels any pending EnableChallengeBtn so the challenge button cannot reappear. It then sets
    /// isEnd, which lets WaitingPlayer leave its loop on the next frame.
    /// </summary>
    private void OnScoreBtnClick(GameObject go)
    {
        scoreBtnGlow.SetActive(false);
        challengeBtnGlow.SetActive(false);

        if( TimerManager.instance.checkEventExist(m_iEventIndex) ) {
            TimerManager.instance.removeEvent(m_iEventIndex);
            m_iEventIndex = -999999;
        }
        
        isEnd = true;
        main.counterInst.Stop();
    }

    /// <summary>
    /// go is unused, so WaitingPlayer can pass null. Clearing isBeting first stops the timeout
    /// branch from guessing a second time.
    /// </summary>
    private void OnSmallBtnClick(GameObject go)
    {
        isBeting = false;

        smallBtn.SetActive(false);
        bigBtn.SetActive(false);
        scoreBtn.SetActive(false);

        SetButtonState(ButtonState.CLICKSMALL);
        StartCoroutine(SendMessage(false));
    }

    private void OnSmallBtnDown(GameObject go)
    {
        SetButtonState(ButtonState.DOWNSMALL);
    }

    private void OnSmallBtnUp(GameObject go)
    {
        SetButtonState(ButtonState.UPSMALL);
    }

    private void OnBigBtnClick(GameObject go)
    {
        isBeting = false;

        smallBtn.SetActive(false);
        bigBtn.SetActive(false);
        scoreBtn.SetActive(false);

        SetButtonState(ButtonState.CLICKBIG);
        StartCoroutine(SendMessage(true));
    }

    private void OnBigBtnDown(GameObject go)
    {
        SetButtonState(ButtonState.DOWNBIG);
    }

    private void OnBigBtnUp(GameObject go)
    {
        SetButtonState(ButtonState.UPBIG);
    }

    /// <summary>
    /// Hover glow is shown only while the button is not held down.
    /// </summary>
    private void OnSmallBtnEnter(GameObject go)
    {
        if (m_bSmallBtnPress == false)
            smallBtnDummyGlow.SetActive(true);
    }

    private void OnSmallBtnExist(GameObject go)
    {
        smallBtnDummyGlow.SetActive(false);
    }

    private void OnBigBtnEnter(GameObject go)
    {
        if (m_bBigBtnPress == false)
            bigBtnDummyGlow.SetActive(true);
    }

    private void OnBigBtnExist(GameObject go)
    {
        bigBtnDummyGlow.SetActive(false);
    }

    private void OnChallengeEnter(GameObject go)
    {
        m_bChallengeHover = true;
    }

    private void OnChallengeExist(GameObject go)
    {
        m_bChallengeHover = false;
    }

    private void OnScoreEnter(GameObject go)
    {
        m_bSocreHover = true;
    }

    private void OnScoreExist(GameObject go)
    {
        m_bSocreHover = false;
    }

    /// <summary>
    /// Sends the guess and waits for S_GAME_PK_BACK. The reply is read from the same event-args
    /// object that WaitingServer fills.
    /// </summary>
    private IEnumerator SendMessage(bool isBig)
    {
        // The counter runs with int.MaxValue as its duration while the reply is awaited. It is set
        // back to maxPkWaitTime after the result is shown.
        main.counterInst.StartCounter(int.MaxValue);

        SMGDHGamePKResponse response = null;
        CMGDHGamePKRequest sendData = new CMGDHGamePKRequest();
        sendData.setSeatId(main.InitInfo.seatID);
        sendData.setBig(isBig);

        MessageHandler.instance.send(MessageTypeID.C_GAME_PK, sendData);

        Debuger.Log("MGDH_Message Player send C_GAME_PK " +
                             MGDH_Utility.SerializeObject(sendData));

        GameEventArgs iAmBack = new GameEventArgs(null, MessageTypeID.S_GAME_PK_BACK);
        yield return StartCoroutine(MGDH_Utility.socketUtility.WaitingServer(iAmBack));

        response = iAmBack.data as SMGDHGamePKResponse;
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(
            response.getErrorCode().ToString()))
        {
            // When the error check fails, the coroutine waits float.MaxValue seconds, so that
            // reply is never applied.
            yield return new WaitForSeconds(float.MaxValue);
        }

        Debuger.Log("MGDH_Message Player Get S_GAME_PK_BACK " +
                                MGDH_Utility.SerializeObject(response));

        isWin = response.getWin();
        score = response.getTotalMoney();
        isEnd = !response.isHasNext();

        // The round also ends once the total reaches the cap. For example, with maxScore 1000, a
        // total of 1000 or 1200 sets isEnd even if the server offers another round.
        if (score >= maxScore)
            isEnd = true;

        if (isWin)
            AudioManager.instance.EffectSound_Play(EffectSound.Play_Guess_Win);
        else
            AudioManager.instance.EffectSound_Play(EffectSound.Play_Guess_Lose);

        if (isEnd)
        {
            smallBtn.SetActive(false);
            bigBtn.SetActive(false);
            challengeBtn.SetActive(false);
            scoreBtn.SetActive(false);
        }

        ShowBetResult(response.getPaiId());
        main.counterInst.StartCounter(main.config.maxPkWaitTime);

        yield return null;
    }

    /// <summary>
    /// Reveals the drawn tile and adds it to the history strip, then updates the score text and the
    /// fuse level. On a win it lights the tile glow and starts the firecrackers.
    /// </summary>
    private void ShowBetResult(int tileID)
    {
        mainTile.TileID = tileID;
        mainTile.Show(true);

        CreateHistoryTile(tileID);

        smallBtn.SetActive(false);
        bigBtn.SetActive(false);

        SetScoreUI(score);

        if (isWin)
        {
            mahjongGlow.SetActive(true);

            StartCoroutine(PlayFirecracker());
        }

        // If the round goes on, the score button is shown now. The challenge button returns after
        // 1 s, and the timer id is kept so it can be cancelled.
        if (!isEnd)
        {
            m_iEventIndex = TimerManager.instance.addEvent(1f, EnableChallengeBtn);
            scoreBtn.SetActive(true);
        }
    }

    private void EnableChallengeBtn(object obj)
    {
        if (challengeBtn != null)
        {
            challengeBtn.SetActive(true);
            // Hover flags are cleared so the restarted glow loop is not held off by a hover that
            // began before the panels were shown again.
            m_bChallengeHover = m_bSocreHover = false;
            challengeBtn.transform.parent.gameObject.SetActive(true);
            scoreBtn.transform.parent.gameObject.SetActive(true);
            SetButtonState(ButtonState.NORMAL);
        }
    }

    private void HandleScore(int tileID)
    {
        if (tileID == 31)
        {
            score *= 3;
        }
        else if (tileID == 32)
        {
            score *= 4;
        }
        else if (tileID == 33)
        {
            score *= 5;
        }
        else if (tileID >= 34 && tileID <= 37)
        {
        }
        else
        {
            score *= 2;
        }

        if (score > maxScore)
            score = maxScore;
    }

    /// <summary>
    /// Counts the score display linearly from fromNum to targetNum.
    /// </summary>
    private IEnumerator ShowScoreAnim(long fromNum, long targetNum)
    {
        // From 1000 to 0, this gives 24 steps and diff ≈ -41.67. The step at i = 23 shows 41, and
        // the final call sets exactly 0.
        float timeCount = (int) (totalTime / perFrameTime);
        float diff      = (float) (targetNum - fromNum) / timeCount;
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Score);
        for (int i = 0; i < (int) timeCount; i++)
        {
            int curNumber = (int) (fromNum + diff * i);
            SetScoreUI(curNumber);

            yield return new WaitForSeconds(perFrameTime);
        }

        SetScoreUI(targetNum);
    }

    /// <summary>
    /// Hides both decision buttons and pauses 1 s. On a win, it counts the shown score down to 0,
    /// then pauses another second.
    /// </summary>
    private IEnumerator EndProcess()
    {
        challengeBtn.SetActive(false);
        scoreBtn.SetActive(false);

        yield return new WaitForSeconds(1f);

        if (isWin)
        {
            yield return StartCoroutine(ShowScoreAnim(score, 0));
        }

        yield return new WaitForSeconds(1f);
    }

    private void SetScoreUI(long input)
    {
        float score = (float)input / maxScore;
        
        // For example, 300 of 1000 gives 0.7, and any score over maxScore gives 0.
        remainPercent = score > 1 ? 0:1 - score;
        
        scoreText.text = input.ToString();
    }

    /// <summary>
    /// The newest tile goes to index 0 at x = 0, and older tiles shift right by tileWidth.
    /// </summary>
    private void CreateHistoryTile(int tileID)
    {
        // When the strip is full, the last element, which is the oldest tile, is destroyed and
        // removed. This keeps the count at five or fewer.
        if (tileHistory.Count == m_MaxHistoryTileCount)
        {
            Destroy(tileHistory[tileHistory.Count - 1]);
            tileHistory.RemoveAt(tileHistory.Count - 1);
        }

        GameObject newTile = main.CreateDisplayTile(tileHistoryPos, tileID, 0, 0);
        newTile.GetComponent<TileData>().IsBaoTile = false;

        tileHistory.Insert(0, newTile);

        for (int i = 0; i < tileHistory.Count; i++)
        {
            float xOffset = i * tileWidth;

            GameObject tile = tileHistory[i];
            tile.GetComponent<TileData>().SetLocalPos(xOffset, 0);
        }
    }
    #endregion
}
