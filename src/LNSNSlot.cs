/*
 * Animates one reel of a slot machine inside a UI mask. Its child SymbolBase images scroll
 * downward in FixedUpdate, and each one that passes the bottom marker is moved back to the top
 * marker and given a new sprite. A spin runs StartSpin into SPIN, then StopSpin stores the answer.
 * UpdateSlot then waits one full cycle of wraps, lays the answer out and switches to
 * STOP_FORCE_FEEDBACK, which eases the symbols into their final rows and ends in IDLE. Init must
 * run first, because it caches the mask, symbol height and symbol lists that the other methods
 * read; the class also resizes the reel by grid size and shows a wild overlay.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

#region Class
public class LNSNSlot : MonoBehaviour
{
    /// <summary>
    /// Reel phases that FixedUpdate dispatches on; ChangeState runs a cleanup for the phase being
    /// left, not for the one being entered.
    /// </summary>
    public enum SpinState
    {
        IDLE,
        START_FORCE_FEEDBACK,
        SPIN,
        STOP_FORCE_FEEDBACK
    }
    /// <summary>
    /// 給定角色的Index(存Slot是第幾個)
    /// </summary>
    [SerializeField]
    private int slotIndex = -1;

    /// <summary>
    /// 是否為Bonus
    /// </summary>
    [SerializeField]
    private bool isBonus;

    /// <summary>
    /// 轉動開始的位置
    /// </summary>
    private int startPushIndex = -1;

    /// <summary>
    /// Read on every fixed step to pick that step's work; it is changed through ChangeState so that
    /// each exit cleanup runs.
    /// </summary>
    public SpinState spinState;

    /// <summary>
    /// slotMachine mask 的transForm
    /// </summary>
    private RectTransform mRectTransform;
    public RectTransform bgRectTransform;
    public RectTransform wildRectTransform;
    public CanvasGroup wildCanvasGroup;
    public RectTransform wildLocationPoint;

    private Vector3 mLocalPosition = Vector3.zero;

    /// <summary>
    /// 轉動時mask 的一半高
    /// </summary>
    private float halfHeight;

    /// <summary>
    /// 每個Symbol 的高度
    /// </summary>
    private float symbolHeight;

    /// <summary>
    /// 紀錄強制回饋開始或結束的時間，超過則轉為下個state
    /// </summary>
    private float finishedForceFeedbackTime = -1f;

    /// <summary>
    /// 強制回饋延遲時間
    /// </summary>
    public float forceFeedbackDelayTime = 2.0f * 0.1f;

    /// <summary>
    /// 是否開始強制回饋
    /// </summary>
    private bool isStartForceFeedback;
    private bool isStopForceFeedback;

    /// <summary>
    /// 每一個Slot 中所有的Symbol
    /// </summary>
    [SerializeField]
    private SymbolBase[] _psdnSymbolAry;

    /// <summary>
    /// 每一個Slot 中所有的Symbol的RectTransform
    /// </summary>
    [SerializeField]
    private RectTransform[] _psdnSymbolAryRectTransform;

    /// <summary>
    /// 每一個Symbol原始位置
    /// </summary>
    private Vector3[] _psdnSymbolAryPositionRef;

    /// <summary>
    /// _psdnSymbolAry 的長度
    /// </summary>
    private int symbolLen;

    /// <summary>
    /// Slot 一般移動速度
    /// </summary>
    public float moveSpeedRate;
    /// <summary>
    /// Slot 強制回饋移動速度
    /// </summary>
    public float forceFeedbackMoveSpeedRate;

    /// <summary>
    /// Symbol位移的最高端
    /// </summary>
    [SerializeField]
    private RectTransform topRectTransform;

    /// <summary>
    /// Symbol位移的最低端
    /// </summary>
    [SerializeField]
    private RectTransform bottomRectTransform;

    private static readonly int TURN_DOWN = -1;
    private static readonly int TURN_UP = 1;

    /// <summary>
    /// 紀錄當前位置
    /// </summary>
    private float forceFeedbackTime = 0;
    /// <summary>
    /// Snapshot of each symbol's position, taken in StartSpin and again when the answer is laid
    /// out; ForceFeedback lerps from these, so its length must equal the symbol count.
    /// </summary>
    private Vector3[] curPosAry;

    /// <summary>
    /// 是否收到server刷回
    /// </summary>
    public bool isReceiveAnswer = false;

    /// <summary>
    /// 是否可以push答案
    /// </summary>
    private bool canPushAnswer = false;

    /// <summary>
    /// 放答案(包含最後一顆亂數圖片)
    /// </summary>
    public List<int> answerAry;

    /// <summary>
    /// 每一個symbol起始座標
    /// </summary>
    [SerializeField]
    private Vector3 startPosition = Vector3.zero;

    /// <summary>
    /// 這個slot最後面symbol的位置
    /// </summary>
    [SerializeField]
    private Vector3 endPosition = Vector3.zero;

    /// <summary>
    /// 停止轉動時response symbol後面要空出一個原點在滾動
    /// </summary>
    private Vector3 moveOffsetY = Vector3.zero;
    /// <summary>
    /// 偏移值
    /// </summary>
    public float offset = 1;
    /// <summary>
    /// 檢查是否在執行拉伸，若是則執行拉伸
    /// </summary>
    private bool isStartExtend = false;
    /// <summary>
    /// 檢查該格子是否拉伸
    /// </summary>
    private bool isExtend;
    /// <summary>
    /// 檢查該格子是否變成wild
    /// </summary>
    private bool isWild;
    /// <summary>
    /// Number of visible rows; the mask is gridSize times symbolHeight high, and the wild overlay
    /// uses that height plus 2.
    /// </summary>
    public int gridSize;
    /// <summary>
    /// 拉伸到的目標高度
    /// </summary>
    public float mTargetHeight;
    /// <summary>
    /// Background height the extension animation grows toward; AddGridSize sets it 20 units taller
    /// than mTargetHeight.
    /// </summary>
    public float bgTargetHeight;

    private bool pingPong;
    private int turnDir;

    /// <summary>
    /// Slot停止轉動後的回呼
    /// </summary>
    private Action OnStopSpinFinished;

    /// <summary>
    /// 拉伸速度
    /// </summary>
    public float extendDuringTime = 144;

    public LNSNSlot() : base()
    {
    }
    #region Property

    /// <summary>
    /// Lazily fills the symbol array from child components if it is still null, but does not build
    /// the RectTransform array; Init builds both.
    /// </summary>
    public SymbolBase[] psdnSymbolAry
    {
        get
        {
            if (_psdnSymbolAry == null)
            {
                GetSymbolList();
            }

            return _psdnSymbolAry;
        }

        set
        {
            _psdnSymbolAry = value;
        }
    }

    /// <summary>
    /// 外部檢查slot是否為wild的手段
    /// </summary>
    public bool IsWild
    {
        get
        {
            return isWild;
        }

        set
        {
            isWild = value;
        }
    }

    #endregion

    #region PublicFunction
    /// <summary>
    /// Caches the mask RectTransform and its original local position only on the first call, then
    /// re-reads the mask height and the symbol lists on every call.
    /// </summary>
    public void Init(int p_index)
    {
        slotIndex = p_index;

        if (mRectTransform == null)
        {
            mRectTransform = gameObject.GetComponent<RectTransform>();
            mLocalPosition = mRectTransform.localPosition;
        }

        halfHeight = mRectTransform.rect.height / 2.0f;

        InitSymbolList();

        // The symbol lists must exist before this point because these values come from the first
        // symbol. Example: symbol 0 at y = 0 with height 100 gives startPosition y = 100, one row
        // above it. Index 5 is read for endPosition, so a reel needs at least six symbols.
        startPosition = _psdnSymbolAryRectTransform[0].localPosition;
        symbolHeight = _psdnSymbolAryRectTransform[0].rect.height;
        startPosition = new Vector3(_psdnSymbolAryRectTransform[0].localPosition.x, startPosition.y + _psdnSymbolAryRectTransform[0].rect.height, _psdnSymbolAryRectTransform[0].localPosition.z);

        endPosition = _psdnSymbolAryRectTransform[5].localPosition;

        // Seeds the extension target with the current mask height; AddGridSize replaces it when a
        // reel is to grow.
        mTargetHeight = mRectTransform.rect.height;
    }

    /// <summary>
    /// 初始化獲得與紀錄Symbol陣列
    /// </summary>
    private void InitSymbolList()
    {
        // Symbols come from GetComponentsInChildren, so their hierarchy order is the order in
        // which sprites and answers are applied.
        GetSymbolList();
        GetSymbolListRectTransform();
        symbolLen = _psdnSymbolAry.Length;
        for (int i = 0; i < symbolLen; i++)
        {
            _psdnSymbolAry[i].Init();
        }
    }

    /// <summary>
    /// 獲得Slot的Symbol陣列
    /// </summary>
    private void GetSymbolList()
    {
        _psdnSymbolAry = gameObject.GetComponentsInChildren<SymbolBase>();
    }
    /// <summary>
    /// 獲得Slot的Symbol的RectTransform陣列
    /// </summary>
    private void GetSymbolListRectTransform()
    {
        if (_psdnSymbolAry == null)
        {
            return;
        }
        int symbolLen = _psdnSymbolAry.Length;

        // An empty symbol set is only logged; an empty RectTransform array is still created and
        // the method carries on.
        if (symbolLen == 0)
        {
            Debuger.LogError("PSDNSlot _psdnSymbolAry len = 0");
        }
        _psdnSymbolAryRectTransform = new RectTransform[symbolLen];

        for (int i = 0; i < symbolLen; i++)
        {
            _psdnSymbolAryRectTransform[i] = _psdnSymbolAry[i].GetComponent<RectTransform>();
        }
    }

    /// <summary>
    /// 設置Symbol列表圖片
    /// </summary>
    /// <param name="spriteAry">要套用的圖片列表</param>
    public void SetSymbolListSprite(int[] spriteAry)
    {
        #region 拚湊圖片並設置
        // The list is one entry longer than the input, with the appended 2 filling the extra
        // symbol, so spriteAry needs at least one entry fewer than there are symbols. Values are
        // 1-based: input {3, 5, 1, 7, 4} on six symbols sets sprite indices 2, 4, 0, 6, 3 and 1.
        List<int> newSpriteAry = new List<int>(spriteAry);
        newSpriteAry.Add(2);    //在ary裡再額外添加一個圖

        int symvollen = _psdnSymbolAry.Length;
        if (symvollen == 0)
        {
            Debuger.LogError("LNSNSlot _psdnSymbolAry len = 0");
        }

        for (int i = 0; i < symvollen; i++)
        {
            _psdnSymbolAry[i].SetSprite(newSpriteAry[i] - 1);
        }

        #endregion
    }
    /// <summary>
    /// 設置格子大小
    /// </summary>
    /// <param name="size">格子大小</param>
    public void SetGridSize(int size)
    {
        // Resizes at once, with no animation: size 4 and symbolHeight 100 give a 400-high mask and
        // a 420-high background. Init must have run so that symbolHeight and mRectTransform are
        // set.
        gridSize = size;
        mRectTransform.sizeDelta = new Vector2(mRectTransform.sizeDelta.x, gridSize * symbolHeight);
        bgRectTransform.sizeDelta = new Vector2(bgRectTransform.sizeDelta.x, gridSize * symbolHeight + 20.0f);
    }

    /// <summary>
    /// 增加格子大小
    /// </summary>
    /// <param name="needExtend">是否拉寬</param>
    /// <param name="addSize">增加寬度</param>
    public void AddGridSize(bool needExtend, int addSize)
    {
        // Grid size is capped at 5 rows, so 4 plus 2 becomes 5.
        gridSize += addSize;
        gridSize = (gridSize > 5) ? 5 : gridSize;

        // With needExtend only the targets change, and FixedUpdate animates toward them once
        // StartExtendOrWild sets isStartExtend; otherwise both rects snap to the new height now.
        if (needExtend)
        {
            mTargetHeight = gridSize * symbolHeight;
            bgTargetHeight = gridSize * symbolHeight + 20.0f;
        }
        else
        {
            mRectTransform.sizeDelta = new Vector2(mRectTransform.sizeDelta.x, gridSize * symbolHeight);
            bgRectTransform.sizeDelta = new Vector2(bgRectTransform.sizeDelta.x, gridSize * symbolHeight + 20.0f);
        }

        // Lets StartExtendOrWild choose extension over the wild effect; FixedUpdate clears it when
        // the extension ends.
        isExtend = needExtend;
    }

    /// <summary>
    /// 播wild的特效
    /// </summary>
    /// <param name="active">撥放開關</param>
    public IEnumerator PlayWildEffect(bool active)
    {
        // Returns at once when the overlay already has the requested end scale, so a repeated call
        // does not replay the animation.
        if ((wildRectTransform.localScale.Equals(new Vector3(1, 1, 1)) && active == true)
            || (wildRectTransform.localScale.Equals(new Vector3(1, 0, 1)) && active == false))
        {
            yield break;
        }

        wildRectTransform.sizeDelta = new Vector2(wildRectTransform.sizeDelta.x, gridSize * symbolHeight + 2.0f);

        float t = 0f;
        float StartAlpha = 0f;
        float EndAlpha = 0f;
        Vector3 _StartScale, _targetScale;

        if (active)
        {
            _StartScale = new Vector3(wildRectTransform.localScale.x, 0f, wildRectTransform.localScale.z);
            _targetScale = new Vector3(wildRectTransform.localScale.x, 1f, wildRectTransform.localScale.z);
            wildRectTransform.localPosition = new Vector3(wildRectTransform.localPosition.x, wildLocationPoint.localPosition.y, wildRectTransform.localPosition.z);
            StartAlpha = 0f;
            EndAlpha = 1f;
        }
        else
        {
            _StartScale = new Vector3(wildRectTransform.localScale.x, 1f, wildRectTransform.localScale.z);
            _targetScale = new Vector3(wildRectTransform.localScale.x, 1f, wildRectTransform.localScale.z);
            StartAlpha = 0f;
            EndAlpha = 0f;
        }

        // t rises by 0.08 every 0.02 s, so the loop runs 13 times (t = 0 to 0.96), about a quarter
        // second. When hiding, start and target scale are both 1 and both alphas are 0, so the
        // overlay disappears only through the assignments after the loop.
        while (t < 1f)
        {
            wildCanvasGroup.alpha = Mathf.Lerp(StartAlpha, EndAlpha, t);
            wildRectTransform.localScale = Vector3.Lerp(_StartScale, _targetScale, t);
            t += 0.08f;
            yield return new WaitForSeconds(0.02f);
        }

        // Final values are set outright because the loop stops before t reaches 1.
        wildCanvasGroup.alpha = active ? 1f : 0f;
        wildRectTransform.localScale = active ? Vector3.one : new Vector3(1f, 0, 1f);
    }

    /// <summary>
    /// 直接設置Wild特效
    /// </summary>
    /// <param name="p_isShow">有無顯示</param>
    public void SetWildEffect(bool p_isShow)
    {
        // Instant counterpart of PlayWildEffect; hiding also collapses the overlay's height to 0.
        wildRectTransform.sizeDelta = new Vector2(wildRectTransform.sizeDelta.x, (p_isShow == true) ? (gridSize * symbolHeight + 2.0f) : 0.0f);
        wildRectTransform.localScale = new Vector3(1f, (p_isShow == true) ? 1f : 0.0f, 1f);
        wildCanvasGroup.alpha = (p_isShow == true) ? 1f : 0f;
    }
    public void CloseWild()
    {
    }
    /// <summary>
    /// 改變狀態
    /// </summary>
    /// <param name="changeState">欲改變的下個狀態</param>
    private void ChangeState(SpinState changeState)
    {
        // Same-state calls return early so the exit cleanup below does not run.
        if (spinState == changeState)
        {
            return;
        }

        // Switches on the state being left: leaving SPIN forgets the received answer and leaving
        // STOP_FORCE_FEEDBACK stops answer pushing, which readies the reel for the next spin.
        switch (spinState)
        {
            case SpinState.IDLE:
                offset = 1f;    //進入idle 後將offset 設置為原來的值
                break;

            case SpinState.START_FORCE_FEEDBACK:
                //紀錄強制回饋完成的時間 (預備切換狀態)
                finishedForceFeedbackTime = Time.realtimeSinceStartup + forceFeedbackDelayTime;
                break;

            case SpinState.SPIN:
                isReceiveAnswer = false;

                break;

            case SpinState.STOP_FORCE_FEEDBACK:
                canPushAnswer = false;
                break;
            default:
                break;
        }

        spinState = changeState;
    }

    /// <summary>
    /// Slot開始轉動
    /// </summary>
    public void StartSpin(bool p_isBonus)
    {
        // Does nothing until Init has found symbols.
        if (_psdnSymbolAry == null || _psdnSymbolAry.Length == 0)
        {
            return;
        }

        isBonus = p_isBonus;

        // Positions are snapshotted for ForceFeedback; symbolLen comes from Init.
        curPosAry = new Vector3[symbolLen];
        for (int i = 0; i < curPosAry.Length; i++)
        {
            curPosAry[i] = _psdnSymbolAryRectTransform[i].localPosition;
        }

        //並不知道response得到的資訊要切到哪一個symbol才停止，所以跑完一輪後或push answer後才切到強制回饋
        moveOffsetY = new Vector3(0, 48, 0);
        turnDir = TURN_UP;
        // Goes straight to SPIN, and UpdateSlot then scrolls until StopSpin delivers an answer.
        ChangeState(SpinState.SPIN);
    }

    /// <summary>
    /// Slot停止轉動
    /// </summary>
    /// <param name="index">格子排位</param>
    /// <param name="responseAnswer">得到的答案</param>
    public void StopSpin(int index, int[] responseAnswer, Action StopSpinFinished)
    {
        // A null answer is ignored and the reel keeps spinning.
        if (_psdnSymbolAry == null || _psdnSymbolAry.Length == 0 || responseAnswer == null)
        {
            return;
        }

        // UpdateSlot watches this flag, and the next symbol that wraps starts the answer push.
        isReceiveAnswer = true;

        answerAry = new List<int>(responseAnswer);

        //多塞一個亂數圖片(在最後一個)

        answerAry.Add(UnityEngine.Random.Range((slotIndex == 0 || slotIndex == 4) ? 2 : 1, isBonus ? 11 : _psdnSymbolAry[0].PsdnSpriteAry.Length));

        // Stored here and invoked by UpdateSlot at the moment the answer is laid out, before the
        // stop easing plays.
        OnStopSpinFinished = StopSpinFinished;
    }
    /// <summary>
    /// 開始執行拉伸或增加wild
    /// </summary>
    public void StartExtendOrWild()
    {
        // Extension takes priority, so a reel flagged both to extend and to turn wild only extends
        // here.
        if (isExtend)
        {
            isStartExtend = true;
        }
        else if (isWild)
        {
            StartCoroutine(PlayWildEffect(true));
        }
    }

    /// <summary>
    /// Runs on Unity's fixed step; the 0.02 factors below match its default timestep, so
    /// moveSpeedRate and extendDuringTime act as per-second rates.
    /// </summary>
    private void FixedUpdate()
    {
        switch (spinState)
        {
            case SpinState.IDLE:
                break;
            //進入強制回饋狀態
            case SpinState.START_FORCE_FEEDBACK:
                ForceFeedback(true, SpinState.SPIN);
                break;

            case SpinState.SPIN:

                UpdateSlot();
                break;
            //進入強制回饋狀態
            case SpinState.STOP_FORCE_FEEDBACK:
                ForceFeedback(false, SpinState.IDLE);
                break;
            default:
                break;
        }

        //若有拉伸則執行
        if (isStartExtend && isExtend)
        {
            // Moves 0.02 × extendDuringTime per step (2.88 units with the default 144), up or down
            // toward the target.
            mRectTransform.sizeDelta += new Vector2(0, extendDuringTime * 0.02f * (mTargetHeight > mRectTransform.rect.height ? 1 : -1));

            bgRectTransform.sizeDelta += new Vector2(0, extendDuringTime * 0.02f * (bgTargetHeight > bgRectTransform.rect.height ? 1 : -1));

            // Ends when the mask is within 0.1 of the target or past it, then snaps both rects to
            // their targets; a target below the current height meets this on the first step, so a
            // shrink snaps at once.
            if (mTargetHeight - mRectTransform.sizeDelta.y < 0.1f)
            {
                isStartExtend = false;
                isExtend = false;
                mRectTransform.sizeDelta = new Vector2(mRectTransform.sizeDelta.x, mTargetHeight);
                bgRectTransform.sizeDelta = new Vector2(bgRectTransform.sizeDelta.x, bgTargetHeight);
            }
        }
    }

    /// <summary>
    /// 強制回饋
    /// </summary>
    /// <param name="isStart">開始或結束回饋</param>
    /// <param name="nextState">下個轉動狀態</param>
    private void ForceFeedback(bool isStart, SpinState nextState)
    {
        //強制回饋
        if (isStart)
        {
            // Start easing covers the offset in five steps of 0.2.
            forceFeedbackTime += 2.0f * 0.1f;

            for (int i = 0; i < curPosAry.Length; i++)
            {
                _psdnSymbolAryRectTransform[i].localPosition = Vector3.Lerp(curPosAry[i], curPosAry[i] + moveOffsetY, forceFeedbackTime);
            }
        }

        else
        {
            // Stop easing advances 0.06 per step, so reaching 1 takes 17 steps.
            forceFeedbackTime += 0.06f;

            for (int i = 0; i < curPosAry.Length; i++)
            {
                // Symbol i eases to row (i + 1) % 6 below the top marker: with six symbols,
                // symbols 0 to 4 land one to five rows down and symbol 5 lands on the marker
                // itself. This takes back the 48-unit shift added when the answer was laid out.
                _psdnSymbolAryRectTransform[i].localPosition = Vector3.Lerp(curPosAry[i], topRectTransform.localPosition
                     - new Vector3(0, (symbolHeight) * ((i + 1) % 6), 0), forceFeedbackTime);
            }
        }

        // The timer is reset before switching so the next easing starts from zero.
        if (forceFeedbackTime >= 1.0f)
        {
            forceFeedbackTime = 0;

            ChangeState(nextState);
        }
    }
    /// <summary>
    /// 更新轉動中的Symbol
    /// </summary>
    private void UpdateSlot()
    {
        // top records the last symbol that wrapped this step, or -1 if none did.
        int top = -1;
        // Per-step distance, scaled by offset; moveSpeedRate 1000 with offset 1 moves 20 units per
        // step.
        float temp = moveSpeedRate * 0.02f * (offset);
        for (int i = 0; i < symbolLen; i++)
        {
            Vector3 curPosTemp = _psdnSymbolAryRectTransform[i].localPosition;
            float offsetTemp = 0;
            // A symbol at or past the bottom jumps to the top marker, and its overshoot is
            // subtracted so spacing is kept: 5 units past the bottom puts it 5 units further below
            // the top after this step's move.
            if (curPosTemp.y <= bottomRectTransform.localPosition.y)
            {
                offsetTemp = bottomRectTransform.localPosition.y - curPosTemp.y;
                _psdnSymbolAryRectTransform[i].localPosition = topRectTransform.localPosition;
                curPosTemp = topRectTransform.localPosition;
                top = i;
            }
            Vector3 position = new Vector3(curPosTemp.x, curPosTemp.y - temp - offsetTemp, curPosTemp.z);
            _psdnSymbolAryRectTransform[i].localPosition = position;
        }

        if (top != -1)
        {
            int spriteId = 0;
            // Answer ids are 1-based; an id of 0 or less, or no pushed answer yet, draws a random
            // id. The lower bound is 2 on slots 0 and 4 and 1 elsewhere; the exclusive upper bound
            // is 11 in bonus, otherwise the symbol's sprite count.
            if (canPushAnswer)
            {
                spriteId = answerAry[top];
            }

            if (spriteId - 1 <= -1)
            {
                spriteId = UnityEngine.Random.Range((slotIndex == 0 || slotIndex == 4) ? 2 : 1, isBonus ? 11 : _psdnSymbolAry[top].PsdnSpriteAry.Length);
            }

            _psdnSymbolAry[top].SetSprite(spriteId - 1);

            // The first wrap after StopSpin marks its symbol as startPushIndex. From then on each
            // wrapped symbol shows its answer, and when that same symbol wraps again a full cycle
            // later, the whole answer is laid out.
            if (isReceiveAnswer)
            {
                if (canPushAnswer)
                {
                    if (top == startPushIndex)
                    {
                        // Symbols 0 to symbolLen − 2 get their answers one row apart below the top
                        // marker, and the last symbol sits on the marker; all are shifted 48 down,
                        // and ForceFeedback eases them back up.
                        for (int i = 0; i < symbolLen - 1; i++)
                        {
                            spriteId = answerAry[i];
                            _psdnSymbolAry[i].SetSprite(spriteId - 1);

                            _psdnSymbolAryRectTransform[i].localPosition = topRectTransform.localPosition
                                - new Vector3(0, (symbolHeight) * (i + 1), 0);

                            _psdnSymbolAryRectTransform[i].localPosition -= new Vector3(0, 48, 0);
                            curPosAry[i] = _psdnSymbolAryRectTransform[i].localPosition;

                        }

                        _psdnSymbolAryRectTransform[symbolLen - 1].localPosition = topRectTransform.localPosition;
                        _psdnSymbolAryRectTransform[symbolLen - 1].localPosition -= new Vector3(0, 48, 0);
                        curPosAry[symbolLen - 1] = _psdnSymbolAryRectTransform[symbolLen - 1].localPosition;
                        moveOffsetY = new Vector3(0, 48, 0);

                        // Leaving SPIN clears isReceiveAnswer, so later wraps do not push again.
                        ChangeState(SpinState.STOP_FORCE_FEEDBACK);

                        //Slot停止轉動的訊號
                        OnStopSpinFinished();
                    }
                }
                else
                {
                    canPushAnswer = true;
                    startPushIndex = top;
                }
            }
        }
    }
    #endregion
}
#endregion
