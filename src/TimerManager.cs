using System;
using System.Collections.Generic;

/// <summary>
/// Runs TimerEvents on the game clock (GameMain ticks update) and converts server times: a long
/// counts units since 1970-01-01, where unit is ticks per unit (10000 for ms, 10000000 for s).
/// </summary>
public class TimerManager
{
    static TimerManager m_instance;
    static readonly DateTime m_Epoch = new DateTime(1970, 1, 1);

    Dictionary<int, TimerEvent> m_Events = new Dictionary<int, TimerEvent>();
    int m_NextIndex;

    public static TimerManager instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new TimerManager();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Fires cb every duration seconds, loopTimes times (0 or less: until removed). Without delay
    /// it also fires once at the first update. Returns the index for removeEvent.
    /// </summary>
    public int addEvent(float duration, TimerEvent.TimerEventDelegete cb, int loopTimes = 1, bool needDelay = true, object param = null)
    {
        m_Events.Add(m_NextIndex, new TimerEvent(duration, cb, loopTimes, needDelay, param));
        return m_NextIndex++;
    }

    public void removeEvent(int index)
    {
        m_Events.Remove(index);
    }

    public bool checkEventExist(int index)
    {
        return m_Events.ContainsKey(index);
    }

    public void removeAllEvent()
    {
        m_Events.Clear();
    }

    public void update(float deltaTime)
    {
        // Callbacks may add or remove events, so the pass runs over a copy of the indexes.
        foreach (int index in new List<int>(m_Events.Keys))
        {
            TimerEvent timer;
            if (m_Events.TryGetValue(index, out timer) && timer.update(deltaTime))
            {
                m_Events.Remove(index);
            }
        }
    }

    public DateTime transDateTime(long time, TimeSpan zone, long unit = 10000)
    {
        return m_Epoch.AddTicks(time * unit) + zone;
    }

    public long transLongTime(DateTime time, TimeSpan zone, long unit = 10000)
    {
        return (time - zone - m_Epoch).Ticks / unit;
    }

    /// <summary>
    /// Date and time in the local zone, joined by '-': "2024/05/01-13:45:10".
    /// </summary>
    public string TransStringTimeTotal(long time, long unit = 10000)
    {
        return transDateTime(time, LoginConfig.localTimeZone, unit).ToString("yyyy/MM/dd-HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
    }
}
