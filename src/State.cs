using System;
using System.Collections.Generic;

/// <summary>
/// One of a list of values, chosen by index; OnChange gets the new value whenever the index changes.
/// </summary>
public class State<T>
{
    public List<T> List = new List<T>();
    public Action<T> OnChange;

    private int m_Index;

    public State(Action<T> onChange)
    {
        OnChange = onChange;
    }

    public int Index
    {
        get { return m_Index; }
        set
        {
            if (m_Index == value)
            {
                return;
            }
            m_Index = value;
            if (OnChange != null)
            {
                OnChange(List[value]);
            }
        }
    }
}
