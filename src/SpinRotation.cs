/*
 * Lays element transforms out evenly around a ring (m_RotItem), spins the ring at a signed speed
 * in degrees per second, and stops it by constant deceleration so that a chosen element lands on
 * the m_StopFace direction. SpinForever must come first, because each stop method acts only while
 * State is Spinning; each stop ends in SpinToStop, which FixedUpdate then plays out frame by
 * frame. When motion ends, an optional SwingRotate wobble runs before the DoneCallback callback
 * receives the final index and its object.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>控制卡片環自轉</summary>
public class SpinRotation : MonoBehaviour
{
    public enum emSpinState { Stop, Stopping, Spinning }

    /// <summary>輪盤中心</summary>
    public Transform m_RotItem;
    /// <summary>輪盤半徑</summary>
    [SerializeField] private float m_Radius = 1.0f;

    /// <summary>遠大於(此值)時隱藏於後頭</summary>
    [SerializeField] private float m_FarHide = -1.0f;

    //停輪方向
    [SerializeField] private Transform m_StopFace;

    [SerializeField] private List<Transform> m_ElementList;
    [SerializeField] private bool m_ElementFaceCamera;

    [SerializeField] private SwingRotate m_Swing;

    private bool mSpin;

    /// <summary>
    /// Negative values spin clockwise, and GetTotalAngle returns travel of the same sign.
    /// </summary>
    private float mNowSpeed = -360f;
    private float mTotalAngle;
    /// <summary>
    /// Nonzero only while a stop is decelerating, and FixedUpdate treats it as the sign that a stop
    /// is in progress.
    /// </summary>
    private float mAccelerate;
    private bool mClockwise;

    private float mTotalTravel;

    private int mFinalIndex = 1;

    /// <summary>
    /// True when the elements are not children of m_RotItem, so only the ring turns.
    /// </summary>
    private bool mIsFixedElement;

    //延遲後停輪
    private bool mIsDelayStop;
    private float mDelayStopSec;
    private int mDelayStopIndex;

    private System.Action<int, GameObject> mDoneCallback;

    private UIPachinSlotSymbol[] m_SlotSymbol;

    /// <summary>
    /// When false, FixedUpdate leaves mNowSpeed unchanged during a stop, so the ring keeps its
    /// speed and snaps to the target once travel reaches mTotalAngle.
    /// </summary>
    public bool m_TestSmooth;

    private Renderer[] m_MyRenderer;

    public emSpinState State
    {
        get
        {
            // Stopping covers both the DelayStop countdown and the decelerating phase, and stop
            // requests made then are rejected because they require Spinning.
            if (!mSpin) return emSpinState.Stop;

            if (mAccelerate != 0 || mIsDelayStop)
                return emSpinState.Stopping;
            else
                return emSpinState.Spinning;
        }
    }

    /// <summary> 替換元素 </summary>
    /// <param name="_isFixedElement">元素是否為固定，固定的時候不做換位置的動作</param>
    public void ReplaceElements(List<Transform> _elements, bool _isFixedElement = false)
    {
        // Old elements are destroyed, so callers must not keep references to them.
        if (m_ElementList != null && m_ElementList.Count > 0)
        {
            for (int i = 0; i < m_ElementList.Count; i++)
            {
                GameObject.Destroy(m_ElementList[i].gameObject);
            }
        }

        m_ElementList = new List<Transform>();
        if (_elements != null && _elements.Count > 0)
        {
            for (int i = 0; i < _elements.Count; i++)
            {
                // The parenting chosen here decides fixed mode, which InitElementSetting reads
                // back.
                if (_isFixedElement)
                {
                    _elements[i].parent = transform;
                }
                else
                    _elements[i].parent = m_RotItem;

                // Zeroed because InitElementSetting adds the radius offset to the current position
                // with +=.
                _elements[i].localPosition = Vector3.zero;
                m_ElementList.Add(_elements[i]);
            }
        }
        InitElementSetting();
    }

    public int GetElementIndex(string _objName)
    {
        return Tools.FindIndexByName(m_ElementList.ToArray(), _objName);
    }

    public GameObject GetElement(int _index)
    {
        return m_ElementList[_index].gameObject;
    }


    /// <summary>取得元素 Renderer，第一次優先使用 GetComponentInChildren 取得，在用這個方法取取得，以達最高效率</summary>
    public Renderer GetRenderer(int idx)
    {
        // Indices past the cache return null, and a component that was not found is searched for
        // again on the next call.
        if (idx >= m_MyRenderer.Length)
            return null;

        if (m_MyRenderer[idx] == null)
            m_MyRenderer[idx] = m_ElementList[idx].gameObject.GetComponentInChildren<Renderer>();

        return m_MyRenderer[idx];
    }

    /// <summary>取得元素 SlotSymbol，第一次優先使用 GetComponentInChildren/GetComponent 取得，在用這個方法取取得，以達最高效率</summary>
    public UIPachinSlotSymbol GetSlotSymbol(int idx)
    {
        if (idx >= m_SlotSymbol.Length)
            return null;

        if (m_SlotSymbol[idx] == null)
            m_SlotSymbol[idx] = m_ElementList[idx].GetComponent<UIPachinSlotSymbol>();

        return m_SlotSymbol[idx];
    }

    /// <summary>取得距離 m_StopFace 最近的類別 index/// </summary>
    public int GetNearestIndex()
    {
        // fornearest ends as the last element with the best score, with ties going to the later
        // index. recordNearest is the index that held the best score just before it.
        int fornearest = 0, recordNearest = 0;

        if (mIsFixedElement)
        {
            float mindot = -1;

            for (int i = 0; i < m_ElementList.Count; i++)
            {
                float newdot = Vector3.Dot(m_RotItem.up, (m_ElementList[i].position - m_RotItem.position).normalized);

                // With fixed elements, the highest dot with the ring's up axis marks the element
                // lying closest to that axis.
                if (newdot >= mindot)
                {
                    mindot = newdot;
                    recordNearest = fornearest;
                    fornearest = i;
                }
            }
        }
        else
        {
            float mindistance = float.MaxValue;
            for (int i = 0; i < m_ElementList.Count; i++)
            {
                float newdistance = Vector3.Distance(m_ElementList[i].position, m_StopFace.position);
                if (newdistance <= mindistance)
                {
                    mindistance = newdistance;
                    recordNearest = fornearest;
                    fornearest = i;
                }
            }
        }

        // Clockwise takes the lower candidate and counterclockwise the higher, unless both
        // candidates sit at the list ends, which counts as the wrap. With 8 elements, candidates 2
        // and 3 give 2 or 3, while 0 and 7 give 7 or 0.
        if (mClockwise)
        {
            if (fornearest == m_ElementList.Count - 1 || fornearest == 0)
            {
                if (recordNearest == m_ElementList.Count - 1 || recordNearest == 0)
                {
                    return m_ElementList.Count - 1;
                }
            }

            return Mathf.Min(fornearest, recordNearest);
        }
        else
        {
            if (fornearest == m_ElementList.Count - 1 || fornearest == 0)
            {
                if (recordNearest == m_ElementList.Count - 1 || recordNearest == 0)
                {
                    return 0;
                }
            }

            return Mathf.Max(fornearest, recordNearest);
        }
    }

    //本來就旋轉轉動
    public void SpinForever(float _speed)
    {
        if (_speed == 0)
            return;

        //數字較小在前頭
        mClockwise = _speed < 0 ? true : false;
        mNowSpeed = _speed;
        // Clearing mAccelerate abandons any stop in progress, and a zero speed is ignored above.
        mAccelerate = 0;
        mTotalTravel = 0;

        mSpin = true;
    }

    /// <summary>等旋轉軸停下，沒有 Callback</summary>
    /// <param name="_elementIndex"></param>
    /// <param name="_slowRound"></param>
    public void SmoothStop(int _elementIndex, int _slowRound)
    {
        if (State != emSpinState.Spinning)
            return;

        SpinToStop(_elementIndex, _slowRound, mNowSpeed);
    }

    /// <summary>旋轉軸自然停下</summary>
    /// <param name="_missIndex">錯位</param>
    public int NaturalStop(int _missIndex = 0)
    {
        int nearestIndex = GetNearestIndex();
        // Shifts the index with wraparound, upward when spinning counterclockwise: with 8
        // elements, nearest index 6 and a miss of 3 give 1. If the ring is not Spinning, the
        // earlier mFinalIndex is returned.
        var data = Tools.GetArrayShifeIndex(nearestIndex, _missIndex, m_ElementList.ToArray(), !mClockwise);

        SmoothStop(data.Index, 0);
        return mFinalIndex;
    }

    /// <summary> 選完 Index 之後，依照開始停輪時停輪面與目標角度決定速度進行減速</summary>
    /// <param name="_angleUnit"> 每次要結算的角度單位 </param>
    /// <param name="_startIdx"> 開始停輪選項 index </param>
    /// <returns>最終速度倍率</returns>
    public float SpeedUpStop(int _elementIndex, int startIdx,float _angleUnit = 45, float _speedUpMax = 6)
    {
        if (State != emSpinState.Spinning)
            return 0;

        float stopAngle = GetTotalAngle(_elementIndex, 0);
        float angle = Mathf.Abs (stopAngle);
        //進位 (ciel) 讓不足一次 (stopAngle) 的倍數也做加速
        float finalspeed = Mathf.Clamp(Mathf.CeilToInt(angle / _angleUnit), 1, _speedUpMax);
        if (finalspeed > 1)
        {
            mNowSpeed *= finalspeed;
            Debug.LogWarningFormat("目標太遠，強制加速{0}", mNowSpeed);
        }

        SmoothStop(_elementIndex, 0);

        return finalspeed;
    }

    /// <summary>
    /// 指定停輪角度與減速角度，(註：測試速度要幾倍)
    /// <para>若 stopAngle = 90,指旋轉角度與到目標角度大於 90，才做加速，小於 90 保持原速---</para>
    /// <para>加號左邊的：需要超出的 stopAngle 次數---  這代表範例中（ 90 * 3 = 270 ）才做加速</para>
    /// <para>加號右邊的：判斷(需要超出的 stopAngle 次數)後要做的基礎速度</para>
    /// </summary>
    public float DelayStop(int _elementIndex, float _stopAngle, float _speedUpMax = 1, float _speedUpFactor = 0)
    {
        if (State != emSpinState.Spinning)
            return 0;

        float stopAngle = GetTotalAngle(_elementIndex, 0);
        float angle = Mathf.Abs(stopAngle);

        // Degrees beyond _stopAngle are spun off at constant speed during a delay, which leaves
        // about _stopAngle for the deceleration. With _stopAngle 90, 300 degrees to go and a
        // factor of 0.5, delayAngle is 210 and the multiplier is floor(2.33)*0.5+1 = 2, capped by
        // _speedUpMax. At 720 degrees per second the delay is 210/720, about 0.29 s.
        float delayAngle = angle - _stopAngle;
        if (delayAngle > 0)
        {
            float finalspeed = ((Mathf.FloorToInt(delayAngle / _stopAngle)) * _speedUpFactor) + 1;
            finalspeed = Mathf.Min(finalspeed, _speedUpMax);

            mNowSpeed *= finalspeed;

            mIsDelayStop = true;
            mDelayStopSec = Mathf.Abs(delayAngle / mNowSpeed);
            mDelayStopIndex = _elementIndex;
            Debug.LogWarningFormat("差角 {0} 轉速{1} 延遲 {2} 秒停輪", stopAngle, mNowSpeed, mDelayStopSec);

            return mDelayStopSec;
        }
        else
        {
            SmoothStop(_elementIndex, 0);
            return 0;
        }
    }

    /// <summary>停輪後的 Callback 事件</summary>
    /// <param name="_callback"></param>
    public void DoneCallback(System.Action<int, GameObject> _callback)
    {
        // With a SwingRotate present, the callback fires from OnSwingDone after the wobble;
        // without one, FixedUpdate calls it directly when the ring stops.
        if (m_Swing != null)
            m_Swing.SetDoneCallback(OnSwingDone);

        mDoneCallback = _callback;
    }

    public float GetTotalAngle(int _elementIndex, int _slowRounds)
    {
        // In fixed mode, the ring's up axis replaces the element direction and m_StopFace is moved
        // onto the element.
        Vector3 vstopAngle = (m_ElementList[_elementIndex].position - m_RotItem.position);
        if (mIsFixedElement)
        {
             vstopAngle = m_RotItem.up;

            m_StopFace.position = m_ElementList[_elementIndex].position;
        }

        float stopAngle = Vector3.SignedAngle(m_StopFace.position - m_RotItem.position, vstopAngle, m_RotItem.forward);
        float totalAngle = 0;

        // SignedAngle lies in -180..180 and is mapped to travel in the spin direction. For
        // example, 30 becomes -30 clockwise or 330 counterclockwise, and -30 becomes -330 or 30.
        // Each slow round adds 360 of the same sign.
        if (mClockwise)
        {
            if (stopAngle > 0)
                stopAngle = -stopAngle;
            else
                stopAngle = -(360 + stopAngle);

            totalAngle = ((360f * _slowRounds) * -1) + stopAngle;
        }
        else
        {
            if (stopAngle > 0)
                stopAngle = 360 - stopAngle;
            else
                stopAngle = -stopAngle;

            totalAngle = (360f * _slowRounds) + stopAngle;
        }

        return totalAngle;
    }

    private void Awake()
    {
        InitElementSetting();
    }

    private void FixedUpdate()
    {
        if (!mSpin) return;

        if (mIsDelayStop)
        {
            mDelayStopSec = Mathf.Max(0, mDelayStopSec - Time.deltaTime);
            if (mDelayStopSec <= 0)
            {
                // Cleared before SmoothStop so that State reads Spinning and the stop request is
                // accepted.
                mIsDelayStop = false;
                SmoothStop(mDelayStopIndex, 0);
                return;
            }
        }

        //依照幀率做旋轉
        float removeAngle = mNowSpeed * Time.deltaTime;
        m_RotItem.Rotate(Vector3.forward, removeAngle, Space.Self);


        if (mAccelerate != 0)
        {
            if (m_TestSmooth)
                mNowSpeed += mAccelerate * Time.deltaTime;

            mTotalTravel += Mathf.Abs(removeAngle);

            // dif is how far the ring went past the target: clockwise, travelling 182 of 180
            // degrees gives a correction of +2 to rotate back.
            float dif = mTotalTravel - Mathf.Abs(mTotalAngle);

            //超過目標角度，加上正確的角度，再卡到正確的位置      

            if (dif >= 0)
            {
                m_RotItem.Rotate(Vector3.forward, dif * (mClockwise ? 1 : -1), Space.Self);

                mSpin = false; //完成旋轉

                if (m_Swing != null)
                {
                    // The wobble amplitude scales with the deceleration before SwingRotate clamps
                    // it, so a rate of 360 gives -0.9 degrees.
                    m_Swing.SetParam(-mAccelerate * 0.0025f);
                }
                else if (mDoneCallback != null)
                    mDoneCallback(mFinalIndex, m_ElementList[mFinalIndex].gameObject);
            }
        }

        //永遠看向我
        ElementFace();

        //把背面的元素移除可視範圍
        FarHide();
    }

    private void InitElementSetting()
    {
        // Spacing in degrees, for example 45 for 8 elements; with no elements, the loop below does
        // nothing.
        float angle = 360f / m_ElementList.Count;

        if (m_ElementList.Count > 0)
            mIsFixedElement = m_ElementList[0].transform.parent != m_RotItem;

        for (int i = 0; i < m_ElementList.Count; i++)
        {
            //將每個元素的座標 與 角度做調整
            m_ElementList[i].localRotation = Quaternion.Euler(angle * i, 90, 90);

            //x 與 y 獨立成旋轉 半徑 Vector3

            m_ElementList[i].position += m_ElementList[i].forward * Mathf.Max(0.1f, m_Radius);
        }

        ElementFace();
        FarHide();

        m_MyRenderer = new Renderer[m_ElementList.Count];
        m_SlotSymbol = new UIPachinSlotSymbol[m_ElementList.Count];
    }

    /// <summary>
    /// 依照目標元素與減速圈數算出減速度，轉到目標元素後停輪
    /// <para>_slowRounds：到達目標前額外多轉的圈數，一輪 360</para>
    /// </summary>
    private void SpinToStop(int _elementIndex, int _slowRounds, float _initSpeed)
    {
        if (_initSpeed == 0)
            return;

        if (_elementIndex >= m_ElementList.Count)
        {
            Debug.LogErrorFormat("結果 {0} 大於選項數量 {1}", _elementIndex, m_ElementList.Count);
            return;
        }

        mClockwise = _initSpeed < 0 ? true : false;
        mFinalIndex = _elementIndex;
        mNowSpeed = _initSpeed;

        mTotalAngle = GetTotalAngle(mFinalIndex, _slowRounds);
        Debug.LogFormat("Slot結果{0}  差角{1}", mFinalIndex, mTotalAngle);
        // Constant deceleration from v*v = -2*a*d: a speed of -360 over -180 degrees gives a =
        // 360, which brings the speed to 0 just as the travel is covered when m_TestSmooth is on.
        mAccelerate = (0 - mNowSpeed * mNowSpeed) / (2 * mTotalAngle);


        mTotalTravel = 0;

        mSpin = true;
    }

    public void ElementFace()
    {
        if (!m_ElementFaceCamera)
            return;

        for (int i = 0; i < m_ElementList.Count; i++)
        {
            m_ElementList[i].rotation = Quaternion.LookRotation(-Vector3.forward);//keep there
        }
    }

    /// <summary>把背面的元素移除可視範圍</summary>
    private void FarHide()
    {
        if (mIsFixedElement)
            return;

        // Values of -1 or lower turn hiding off, since a dot product of unit vectors is never
        // below -1. With m_FarHide 0, elements more than 90 degrees from the stop face are
        // deactivated.
        if (m_FarHide <= -1)
            return;

        for (int i = 0; i < m_ElementList.Count; i++)
        {
            float focus = Vector3.Dot((m_ElementList[i].position - m_RotItem.position).normalized, (m_StopFace.position - m_RotItem.position).normalized);

            if (focus < m_FarHide)
            {
                m_ElementList[i].gameObject.SetActive(false);
            }
            else
            {
                m_ElementList[i].gameObject.SetActive(true);
            }
        }
    }

    private void OnSwingDone()
    {
        if (mDoneCallback != null)
            mDoneCallback(mFinalIndex, m_ElementList[mFinalIndex].gameObject);

        if (m_RotItem.localRotation.eulerAngles.x != 0)
            m_RotItem.localRotation = Quaternion.Euler(new Vector3(0, 0, m_RotItem.localRotation.eulerAngles.z));
    }
}
