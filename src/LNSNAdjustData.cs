using System;

[Serializable]
public class LNSNAdjustData
{
    /// <summary> 設配轉輪速度 </summary>
    public float SlotSpeed;

    /// <summary> 等待server返回的遲滯時間 </summary>
    public float WaitResponseTimeRate = 0.1f;
}
