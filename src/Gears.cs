using UnityEngine;

/// <summary>
/// One of array chosen by index (wrapping round); OnChange gets the chosen element each time index is set.
/// </summary>
public abstract class Gears<T> : MonoBehaviour
{
    public T[] array = new T[0];
    [SerializeField]
    private int m_index;

    public int index
    {
        get { return m_index; }
        set
        {
            m_index = value;
            if (array == null || array.Length == 0)
                return;
            m_index = (value % array.Length + array.Length) % array.Length;
            OnChange(array[m_index]);
        }
    }

    public abstract void OnChange(T t);

    protected void OnValidate()
    {
        index = m_index;
    }
}
