/*
 * Rocks this transform's local z angle after a stop. SetParam starts a swing of clamped amplitude
 * and FixedUpdate plays it; the rotation then resets to zero and the callback from SetDoneCallback
 * runs.
 */
using UnityEngine;

/// <summary>SpinRotation 控制停輪之後的震盪</summary>
public class SwingRotate : MonoBehaviour
{
    [SerializeField] private float m_AngleLimit = 2.5f;
    [SerializeField] private float m_TotalTime = 0.15f;

    private float mNowTime;
    private float mNowSpeed;
    private float mTotalAngle;
    private float mTotalTime;
    private float mAngleSpeed;

    private System.Action mDoneCallback;

    private float mInitX;
    private float mInitY;

    public bool IsSwing { get; private set; }

    public void SetParam(float _angle)
    {        
        mTotalAngle = Mathf.Clamp(_angle, m_AngleLimit * -1, m_AngleLimit);
        mTotalTime = mNowTime = m_TotalTime;
        mAngleSpeed = mNowSpeed = mTotalAngle / mTotalTime;

        IsSwing = true;
    }

    public void SetDoneCallback(System.Action _doneCallback)
    {
        mDoneCallback = _doneCallback;
    }

    private void Awake()
    {
        mInitX = transform.localRotation.eulerAngles.x;
        mInitY = transform.localRotation.eulerAngles.y;
    }

    private void FixedUpdate()
    {
        if (!IsSwing)
            return;

        // Time runs three times as fast, so an m_TotalTime of 0.15 lasts about 0.05 seconds.
        float t = Time.deltaTime * 3;

        if (mNowTime > 0)
        {
            Vector3 ele = transform.localEulerAngles;
            ele.z += mNowSpeed * t;
            // Once half the time remains, the speed flips to -mAngleSpeed and the swing heads back
            // toward the start.
            mNowSpeed = mNowTime <= mTotalTime * 0.5f ? -mAngleSpeed : mNowSpeed;
            transform.localRotation = Quaternion.Euler(ele);
        }
        else
        {
            // Ends at the identity rotation, whatever the rotation was before the swing.
            transform.localRotation = Quaternion.Euler(Vector3.zero);

            IsSwing = false;

            if (mDoneCallback != null)
                mDoneCallback();
        }

        mNowTime = Mathf.Max(0, mNowTime - t);
    }
}
