/*
 * Drives one reel of a slot machine. In SPIN, each FixedUpdate moves every symbol down, and a
 * symbol that reaches the Bottom marker jumps to the Top marker and gets a new sprite. StartSpin
 * snapshots positions and enters SPIN, and StopSpin stores the result. Later wraps pop that result
 * onto the reel until the stop count runs out. The pushed symbols are then laid out and eased into
 * place during STOP_FORCE_FEEDBACK, and the reel returns to IDLE. Init has to run first, and the
 * finish callbacks report slotIndex.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class YzwzSlot : MonoBehaviour {
    private static readonly int TURN_DOWN = -1;
    private static readonly int TURN_UP = 1;

    [SerializeField]
    private int slotIndex = -1;
    private int startPushIndex = -1;
    public SpinState spinState = SpinState.IDLE;
    private bool m_isInit = false;

    [SerializeField]
    private YzwzSymbolBase[] m_symbolAry;

    [SerializeField]
    private bool isBonus = false;

    [SerializeField]
    private RectTransform[] m_SymbolAryRectTransform;

    private Vector3[] m_SymbolAryPositionRef;
    private RectTransform m_RectTransform;
    public RectTransform bgRectTransform;

    private float halfHeight;
    private float symbolHeight;
    private bool isStartForceFeedback = false;
    private bool isStopForceFeedback = false;
    private Vector3 mLocalPosition = Vector3.zero;

    private int m_symbolLen;
    public float forceFeedbackDelayTime = 0.2f;
    public float forceFeedbackMoveSpeedRate;
    public float m_moveSpeed = 1400f;
    public float m_speedRate = 1f;

    [SerializeField]
    private RectTransform m_topRectTransform;

    [SerializeField]
    private RectTransform m_bottomRectTransform;

    private float finishedForceFeedbackTime = -1f;
    private float forceFeedbackTime = 0;

    /// <summary>
    /// Start positions for each symbol's lerp in ForceFeedback; StartSpin fills it and the stop
    /// layout overwrites it.
    /// </summary>
    private Vector3[] curPosAry;
    public bool isReceiveAnswer = false;
    private bool canPushAnswer = false; //觸發起步跳動表示可以進行押回動作
    private int m_pushAnswerCount = 0; //要押回的數量，押回完畢便影響卷到底狀態
    /// <summary>
    /// Symbols that received answer sprites, in the order they wrapped; the stop layout reverses
    /// this list and places its entries from Top downward.
    /// </summary>
    private List<RectTransform> m_pushAnswerRT = new List<RectTransform>();
    /// <summary>
    /// Bounce height: the stop layout places symbols this far below their final row, and
    /// ForceFeedback eases them back up.
    /// </summary>
    private Vector3 m_forceFeedbackDistance = new Vector3(0, 40, 0);
    public List<int> answerAry = null; //解答

    private int turnDir; //扭曲方向(上or下)
    private Vector3 moveOffsetY = Vector3.zero;
    /// <summary>
    /// Maps a sprite-list position to a symbol index. GetSymbolList appends 0 to n-1, StopSpin
    /// clears it, and UpdateSymbolSprite refills it with the symbols that took answers, so
    /// SetSymbolListSprite writes sprites in that stop order.
    /// </summary>
    private List<int> m_order = new List<int>();

    private Action<int> OnStopSpinFinished = null;
    private Action<int> OnForceFeedbackFinished = null;

    /// <summary>
    /// Receives Time.time after each sprite change, so another reel can compare timing through
    /// ReceiveChangeSpriteTime.
    /// </summary>
    private Action<float> OnChangeSpriteTime = null;
    private float m_changeTime = 0;

    // 對時求差值用
    private float m_other_changeTime = 0;

    // 2020/3/20 response樣式為前有0的兩位數，NonBonus 2 smb、Bonus 3 smb，現在發現無法搭配，修正。
    private List<int> randomSpriteList = null;
    /// <summary>
    /// Sprite value kept out of randomSpriteList.
    /// </summary>
    public YZWZ_SMB limitSprite;

    private float m_diffTime = 0;
    private bool m_needWaiting = false; //時間差距過大於timeMax，欄位需要等待
    private bool m_isHalfAnswer; //臨界版，2個大SMB

    /// <summary>
    /// Collects the symbols on first access when none are assigned.
    /// </summary>
    public YzwzSymbolBase[] SymbolAry {
        get {
            if (m_symbolAry == null) GetSymbolList();
            return m_symbolAry;
        }
        set {
            m_symbolAry = value;
        }
    }

    public int SymbolLen {
        get { return m_symbolLen; }
    }

    /// <summary>
    /// Runs once; later calls return at once. InitSymbolList has to come before symbolHeight, which
    /// is read from the first symbol, so the reel needs at least one symbol, and rows are spaced by
    /// that height. Top and Bottom markers not set in the inspector are looked up by name among
    /// active children.
    /// </summary>
    public void Init(int p_index, YZWZ_SMB p_limitSprite) {
        if (m_isInit) return;

        SetSlotIndex(p_index);

        if (m_RectTransform == null) {
            m_RectTransform = this.gameObject.GetComponent<RectTransform>();
            mLocalPosition = m_RectTransform.localPosition;
        }

        InitSymbolList();
        symbolHeight = m_SymbolAryRectTransform[0].rect.height;

        if (m_topRectTransform == null) {
            List<RectTransform> rectList = new List<RectTransform>(base.GetComponentsInChildren<RectTransform>(false));

            m_topRectTransform = rectList.Find((RectTransform item) => {
                return item.name == "Top";
            });

            if (m_topRectTransform == null) {
                Debuger.LogError("Top RectTransform Component is null");
            }
        }

        if (m_bottomRectTransform == null) {
            List<RectTransform> rectList = new List<RectTransform>(base.GetComponentsInChildren<RectTransform>(false));

            m_bottomRectTransform = rectList.Find((RectTransform item) => {
                return item.name == "Bottom";
            });

            if (m_bottomRectTransform == null) {
                Debuger.LogError("Bottom RectTransform Component is null");
            }
        }

        MakeRandomSymbolSpriteList(p_limitSprite);
        m_isInit = true;
    }

    public void SetSlotIndex(int p_index) {
        slotIndex = p_index;
    }

    private void InitSymbolList() {
        GetSymbolList();
        GetSymbolListRectTransform();

        for (int i = 0; i < m_symbolLen; i++) {
            m_symbolAry[i].Init();
        }
    }

    /// <summary>
    /// Collects the active YzwzSymbolBase components on this object and its children, and appends
    /// their indexes 0 to n-1 to m_order.
    /// </summary>
    private void GetSymbolList() {
        m_symbolAry = this.gameObject.GetComponentsInChildren<YzwzSymbolBase>();
        m_symbolLen = m_symbolAry.Length;

        for (int i = 0; i < m_symbolLen; i++) m_order.Add(i); 
    }

    private void GetSymbolListRectTransform() {
        if (m_symbolAry == null) {
            Debuger.LogError("Class - YzwzSlotb && Function - GetSymbolListRectTransform : m_symbolAry is null");
            return;
        }

        int t_lenght = m_symbolAry.Length;

        if (t_lenght == 0) {
            Debuger.LogError(base.name + " SymbolAry len = 0");
        }

        m_SymbolAryRectTransform = new RectTransform[t_lenght];

        for (int i = 0; i < t_lenght; i++) {
            m_SymbolAryRectTransform[i] = m_symbolAry[i].GetComponent<RectTransform>();
        }
    }

    /// <summary>
    /// 設定每個slot上的圖案
    /// </summary>
    public void SetSymbolListSprite(int[] spriteAry) //spawn使用(upper、lower)
    {
        // Pads the given values with YZWZ_SMB.A up to the symbol count: with five symbols and [3,
        // 7], the list becomes [3, 7, A, A, A]. Values past the symbol count are ignored.
        List<int> t_symbolIndexList = new List<int>(spriteAry);

        int t_fillCount = m_symbolLen - t_symbolIndexList.Count;
        for (int i = 0; i < t_fillCount; i++) {
            t_symbolIndexList.Add((int)YZWZ_SMB.A);
        }

        if (m_symbolLen == 0) {
            Debuger.LogError("YzwzSlot _symbolAry len = 0");
        }

        for (int i = 0; i < m_symbolLen; i++) {
            m_symbolAry[m_order[i]].SetSprite(t_symbolIndexList[i] - 1, 0, 13); //spawn的sprite要扣掉wild 13(^11
        }
    }

    /// <summary>
    /// Builds the pool for random fills from the integers 1 up to the count of YZWZ_SMB names minus
    /// one, skipping limitSprite, so 0 is never in it. With five names and limit 3, the pool is 1,
    /// 2, 4.
    /// </summary>
    private void MakeRandomSymbolSpriteList(YZWZ_SMB p_limitSprite) {
        if (randomSpriteList == null) {
            randomSpriteList = new List<int>();
        }

        randomSpriteList.Clear();
        limitSprite = p_limitSprite;
        int textLength = Enum.GetNames(typeof(YZWZ_SMB)).Length;

        for (int i = 1; i < textLength; i++) {
            if (i == (int)limitSprite) continue; //不能出現limitSymbol
            randomSpriteList.Add(i);
        }
    }

    /// <summary>
    /// The switch looks at the state being left, not the new one. Leaving IDLE or SPIN resets
    /// m_speedRate to 1, and leaving SPIN also clears isReceiveAnswer. Leaving START_FORCE_FEEDBACK
    /// records finishedForceFeedbackTime, and leaving STOP_FORCE_FEEDBACK clears canPushAnswer.
    /// Asking for the current state does nothing.
    /// </summary>
    private void ChangeState(SpinState changeState) {
        if (spinState == changeState) return;

        switch (spinState) {
            case SpinState.IDLE:
                m_speedRate = 1;
                break;
            case SpinState.START_FORCE_FEEDBACK:
                finishedForceFeedbackTime = Time.realtimeSinceStartup + forceFeedbackDelayTime;
                break;
            case SpinState.SPIN:
                m_speedRate = 1;
                isReceiveAnswer = false;
                break;
            case SpinState.STOP_FORCE_FEEDBACK:
                canPushAnswer = false;
                break;
        }

        spinState = changeState;
    }

    /// <summary>
    /// 每個Slot開始闊輪
    /// </summary>
    public void StartSpin(bool p_isBonus, Action<float> ChangeSpriteTime = null)
    {
        if (m_symbolAry == null || m_symbolAry.Length == 0)
        {
            Debuger.LogError("Class - YzwzSlot && Function - StartSpin : m_symbolAry is null or length is zero");
            return;
        }

        //判定是否有3smb時，是否要初始差距SMB高度
        if (m_isHalfAnswer)
        {
            // Raises Top and Bottom by the half-height the previous half-answer stop lowered them,
            // so the markers start this spin from their normal places.
            m_isHalfAnswer = false;
            m_topRectTransform.localPosition += new Vector3(0, m_RectTransform.sizeDelta.y / 2, 0);
            m_bottomRectTransform.localPosition += new Vector3(0, m_RectTransform.sizeDelta.y / 2, 0);
        }

        isBonus = p_isBonus;
        forceFeedbackTime = 0;
        // Snapshot of the current symbol positions; the START_FORCE_FEEDBACK branch of
        // ForceFeedback lerps from these by moveOffsetY.
        curPosAry = new Vector3[m_symbolLen];
        
        //紀錄目前Symbol位置
        for (int i = 0; i < curPosAry.Length; i++) 
            curPosAry[i] = m_SymbolAryRectTransform[i].localPosition;

        moveOffsetY = m_forceFeedbackDistance;
        turnDir = TURN_UP;
        
        OnChangeSpriteTime = ChangeSpriteTime;

        ChangeState(SpinState.SPIN);
    }

    /// <summary>
    /// 停止Slot
    /// </summary>
    public void StopSpin(int[] responseAnswer, int p_StopCount, bool p_isBigSlot, Action<int> StopSpinFinished, Action<int> ForceFeedbackFinished)
    {
        // Ignored unless the reel has symbols, is in SPIN, and gets a non-null answer.
        if (m_symbolAry == null || m_symbolAry.Length == 0 || responseAnswer == null || spinState != SpinState.SPIN)
        {
            return;
        }

        isReceiveAnswer = true; //接受Server回傳訊息
        answerAry = new List<int>(responseAnswer); //此的答案以response為主

        //判定Bonus數量是否大於2個，大於2為高度3個smb
        if(p_isBigSlot && answerAry.Count == 2) //等於2時，將marker往下移動，利用bonus資訊隱藏一個smb
        {
            // With this flag set, the stop lowers Bottom and then Top by half the reel height, and
            // StartSpin or ResetSymbolPos raise them back.
            m_isHalfAnswer = true;
        }

        //加入多餘幾個隨機shymbol
        int t_fillCount = m_symbolLen - answerAry.Count;
        for (int i = 0; i < t_fillCount; i++)
        {
            int randomIndx = UnityEngine.Random.Range(0, (randomSpriteList.Count - 1));
            answerAry.Add(randomSpriteList[randomIndx]);
        }
        // Answers are popped from the front, so reversing puts the random fills first and the
        // response last: with five symbols and response [a, b, c], the list [a, b, c, r1, r2]
        // becomes [r2, r1, c, b, a].
        answerAry.Reverse();

        startPushIndex = -1;
        m_pushAnswerRT.Clear();
        m_order.Clear();
        // The stop layout reads m_symbolLen entries of m_pushAnswerRT, so p_StopCount needs to be
        // at least the symbol count.
        m_pushAnswerCount = p_StopCount; //要押回的數量

        OnStopSpinFinished = StopSpinFinished;
        OnForceFeedbackFinished = ForceFeedbackFinished;
    }


    void FixedUpdate()
    {
        switch (spinState)
        {
            case SpinState.IDLE:
                break;
            case SpinState.START_FORCE_FEEDBACK:
                ForceFeedback(true, SpinState.SPIN); //扭曲
                break;
            case SpinState.SPIN:
                UpdateSlot();
                break;
            case SpinState.STOP_FORCE_FEEDBACK:
                ForceFeedback(false, SpinState.IDLE); //扭曲
                break;
        }
    }

    /// <summary>
    /// windows 不會這條剛好
    /// </summary>
    private void ForceFeedback(bool isStart, SpinState nextState) {
        // Each call adds a fixed amount to the lerp factor instead of a time delta. Steps of 0.2
        // end the start bounce after 5 calls, and steps of 0.06 end the stop bounce after 17
        // calls, since 16 × 0.06 is only 0.96.
        if (isStart) {
            forceFeedbackTime += 0.2f;
            for (int i = 0; i < curPosAry.Length; i++) {
                m_SymbolAryRectTransform[i].localPosition = Vector3.Lerp(curPosAry[i], curPosAry[i] + moveOffsetY, forceFeedbackTime);
            }
        } else {
            forceFeedbackTime += 0.06f;

            for (int i = 0; i < curPosAry.Length; i++) {
                // The target row is Top minus symbolHeight × ((i + 1) mod count). With five
                // symbols, entries 0 to 3 end 1 to 4 rows below Top and entry 4 ends at Top, each
                // rising from the offset UpdateSymbolSprite placed it at.
                m_pushAnswerRT[i].localPosition = Vector3.Lerp(curPosAry[i],
                    m_topRectTransform.localPosition - new Vector3(0, symbolHeight * ((i + 1) % curPosAry.Length), 0), forceFeedbackTime);
            }
        }

        // Vector3.Lerp clamps its factor to 1, so an overshoot lands exactly on the target before
        // the state changes and the callback fires.
        if (forceFeedbackTime >= 1) {
            forceFeedbackTime = 0;
            ChangeState(nextState); //隻一定要讓currentState改變

            if (OnForceFeedbackFinished == null) return;
            OnForceFeedbackFinished(slotIndex); //觸發ResultDatabase中的ForceFeedbackEvt
        }
    }

    /// <summary>
    /// 開始轉動幅度
    /// </summary>
    private void UpdateSlot() {
        // Keeps only the last symbol that wrapped in this step, and only that one gets a new
        // sprite.
        int refreshIndex = -1;
        //下滑
        float moveOffset = m_moveSpeed * Time.fixedDeltaTime * m_speedRate;

        // At the default speed of 1400, a 0.02 fixed step and rate 1, each step moves every symbol
        // down 28 units.
        for (int i = 0; i < m_symbolLen; i++) {
            Vector3 t_localPosition = m_SymbolAryRectTransform[i].localPosition;
            float bottomMoveOffset = 0;

            //symbol超出底部位置，會重置顯示在盤面最上方
            if (t_localPosition.y <= m_bottomRectTransform.localPosition.y) {
                // The overshoot past Bottom is carried over so spacing stays even: with Bottom at
                // -300, a symbol at -310 restarts at Top minus 10, then minus the step.
                bottomMoveOffset = (m_bottomRectTransform.localPosition.y - t_localPosition.y);
                m_SymbolAryRectTransform[i].localPosition = m_topRectTransform.localPosition;
                t_localPosition = m_topRectTransform.localPosition;
                refreshIndex = i;
            }

            Vector3 localPosition = new Vector3(t_localPosition.x, t_localPosition.y - moveOffset - bottomMoveOffset, t_localPosition.z);

            m_SymbolAryRectTransform[i].localPosition = localPosition;
        }

        if (refreshIndex != -1) {
            UpdateSymbolSprite(refreshIndex);
        }
    }

    /// <summary>
    /// 若收到response通知，則將下面的symbol順序往前與上方關聯，本身則歸0
    /// </summary>
    private void UpdateSymbolSprite(int p_refreshIndex) {
        // t_answer stays 0 when no answer is popped, and the check below turns that into a random
        // sprite.
        int t_answer = 0;

        if (isReceiveAnswer) //停輪關鍵
        {
            if (startPushIndex == -1) {
                startPushIndex = p_refreshIndex;
            }

            //判定滾輪是否有停下(不要執行返回)
            if (m_pushAnswerCount > 0) {
                // Only the last m_symbolLen counted wraps take answers. With a stop count of 8 and
                // five symbols, the first three wraps get random sprites, and counts 5 down to 1
                // pop the five answers.
                if ((m_pushAnswerCount - m_symbolLen) <= 0) {
                    t_answer = answerAry[0];
                    answerAry.RemoveAt(0);
                    m_pushAnswerRT.Add(m_SymbolAryRectTransform[p_refreshIndex]);
                    m_order.Add(p_refreshIndex);
                }

                m_pushAnswerCount--;

                //此邏輯為兩格大圖SMB，如3Bonus，會顯示2個解答，但有3個東西，用增加高度來區隔
                if (m_isHalfAnswer && m_pushAnswerCount == 0) {
                    // Lowering Bottom makes symbols travel farther before the next wrap, which is
                    // the one that runs the layout below.
                    m_bottomRectTransform.localPosition -= new Vector3(0, m_RectTransform.sizeDelta.y / 2, 0);
                }
            } else {
                // Runs on the first wrap after the count is spent, and this wrap gets no new
                // sprite. Reversing puts the last symbol to wrap first, and sibling order is set
                // to follow the rows.
                m_pushAnswerRT.Reverse();
                m_order.Reverse();
                // For a half answer, Top drops by half the reel height as well, which shifts the
                // whole layout down.
                m_topRectTransform.localPosition -= m_isHalfAnswer ? new Vector3(0, m_RectTransform.sizeDelta.y / 2, 0) : Vector3.zero;

                for (int i = 0; i < (m_symbolLen - 1); i++) {
                    m_pushAnswerRT[i].localPosition = m_topRectTransform.localPosition -
                        new Vector3(0, symbolHeight * (i + 1), 0);
                    m_pushAnswerRT[i].localPosition -= m_forceFeedbackDistance;
                    curPosAry[i] = m_pushAnswerRT[i].localPosition;
                    m_pushAnswerRT[i].SetSiblingIndex(i + 1);
                }

                // The last entry, which wrapped first, goes to Top; ForceFeedback then eases every
                // entry up by the bounce distance.
                m_pushAnswerRT[m_symbolLen - 1].localPosition = m_topRectTransform.localPosition;
                m_pushAnswerRT[m_symbolLen - 1].localPosition -= m_forceFeedbackDistance;
                curPosAry[m_symbolLen - 1] = m_pushAnswerRT[m_symbolLen - 1].localPosition;
                moveOffsetY = m_forceFeedbackDistance;

                ChangeState(SpinState.STOP_FORCE_FEEDBACK);
                m_pushAnswerCount = 0;

                if (OnStopSpinFinished == null) return;
                OnStopSpinFinished(slotIndex); //觸發ResultDatabase中的StopSpinEvt
                return; //到此就跳出
            }
        }

        //停輪兩種條件else
        //case1:response為0沒消息，random產生的尾巴剛好與response值有創造slot連線，web設計為若要區分停輪與primay的機制
        //case2:primary的實作，停輪要看有沒有篩檢到擁有respose，把隨機出來剛好有response value手動歸0
        if ((t_answer - 1) <= -1) {
            int randomIndx = UnityEngine.Random.Range(0, (randomSpriteList.Count - 1));
            t_answer = randomSpriteList[randomIndx];
        }

        m_symbolAry[p_refreshIndex].SetSprite(t_answer - 1, 0, 13); //Spawn上的sprite要扣掉wild 13(^11)

        //將GameUIControl中的執行延遲
        m_changeTime = Time.time;

        if (OnChangeSpriteTime == null) return;
        OnChangeSpriteTime(m_changeTime);
    }

    /// <summary>
    /// 確保兩條line延遲一致，下一條line等待前一條的時間(防止subsequent支線Line顯示早於primary主線)
    /// </summary>
    public void ReceiveChangeSpriteTime(float p_otherTime)
    {
        // Example: another reel changed at 1.05 s and this one at 1.00 s; with a 0.02 s fixed
        // step, the 0.05 gap sets m_needWaiting. A gap of one fixed step or less, or a negative
        // gap, leaves the flag as it was.
        m_other_changeTime = p_otherTime;
        m_diffTime = m_other_changeTime - m_changeTime;

        if (m_diffTime > Time.fixedDeltaTime) m_needWaiting = true;
    }

    /// <summary>
    /// 返回原本位置，針對中間版1大SMB
    /// </summary>
    public void ResetSymbolPos()
    {
        // Raises the markers back after a half answer, then lays the pushed symbols out from one
        // row below Top downward without the bounce offset. curPosAry is refreshed to match the
        // new positions.
        if (m_isHalfAnswer)
        {
            m_isHalfAnswer = false;
            m_topRectTransform.localPosition += new Vector3(0, m_RectTransform.sizeDelta.y / 2, 0);
            m_bottomRectTransform.localPosition += new Vector3(0, m_RectTransform.sizeDelta.y / 2, 0);
        }

        for (int i = 0; i < m_pushAnswerRT.Count; i++)
        {
            m_pushAnswerRT[i].localPosition = m_topRectTransform.localPosition -
                new Vector3(0, symbolHeight * (i + 1), 0);
            curPosAry[i] = m_pushAnswerRT[i].localPosition;
            m_pushAnswerRT[i].SetSiblingIndex(i + 1);
        }
    }

    /// <summary>
    /// FixedUpdate dispatches on the current value, and ChangeState applies resets tied to the
    /// state being left.
    /// </summary>
    public enum SpinState {
        IDLE = 0,
        START_FORCE_FEEDBACK = 1,
        SPIN = 2,
        STOP_FORCE_FEEDBACK = 3
    }
}
