/*
 * Static helpers for range checks, threshold lookup, resetting and instancing transforms, name
 * searches and wrapped index shifts. IndexData pairs a shifted index with its element.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed class Tools
{
    /// <summary>判斷輸入值範圍，排除等於邊界2</summary>
    public static bool InRange(float _number, float _max, float _min)
    {
        // Both bounds are exclusive, and _max comes before _min.
        if (_number < _max && _number > _min)
            return true;
        else
            return false;
    }

    /// <summary>判斷輸入值是全都大於最大值</summary>
    public static bool IsAllAbove(float[] _number, float _max)
    {
        for (int i = 0; i < _number.Length; i++)
        {
            // Values equal to _max pass, and an empty array returns true.
            if (_number[i] < _max)
                return false;
        }

        return true;
    }

    /// <summary>判斷輸入值是全都小於最小值</summary>
    public static bool IsAllBelow(float[] _number, float _min)
    {
        for (int i = 0; i < _number.Length; i++)
        {
            // Values equal to _min pass, and an empty array returns true.
            if (_number[i] > _min)
                return false;
        }

        return true;
    }

    /// <summary>判斷輸入值比指定值大的數量</summary>
    public static int AboveIndex(float _test, List<float> _totalArray)
    {
        // Expects ascending values and returns the last index before the first value above _test.
        // For [10, 20, 30], 25 gives 1 and 5 gives -1, as does an empty or null list.
        int ret = -1;

        if (_totalArray != null && _totalArray.Count > 0)
        {
            for (int i = 0; i < _totalArray.Count; i++)
            {
                if (_test >= _totalArray[i])
                {
                    ret = i;
                }
                else
                    break;
            }
        }

        return ret;
    }

    /// <summary>物件與子物件重置</summary>
    public static void TransformReset(Transform _trans, Transform _father = null)
    {
        // Local position, scale and rotation are overwritten afterwards, so the world pose before
        // reparenting is lost.
        _trans.transform.SetParent(_father);
        _trans.transform.localPosition = Vector3.zero;
        _trans.transform.localScale = Vector3.one;
        _trans.transform.localRotation = Quaternion.identity;
    }

    /// <summary>實例化 Component(物件版本，該物件做事跟物件生成於同，管別人的 Transform)<para>註：若要參考方法中的物件，請使用 GameObject _obj = _object.gameObject </para></summary>
    public static T Instantiate<T>(T _template, Transform _father = null, bool _active = true) where T : Component
    {
        if (_template == null)
            return null;

        T temp1 = GameObject.Instantiate(_template) as T;
        temp1.transform.parent = _father;
        temp1.transform.localPosition = Vector3.zero;
        temp1.transform.localScale = Vector3.one;
        // Copies the template's name, dropping the (Clone) suffix that Unity adds.
        temp1.name = _template.transform.name;
        temp1.gameObject.SetActive(_active);

        return temp1;
    }

    /// <summary>取得陣列中相同名稱的物件</summary>
    public static T FindComponentByName<T>(T[] _from, string _name) where T : Component
    {
        for (int i = 0; i < _from.Length; i++)
        {
            // Exact string match, and the first match wins.
            if (_from[i].name == _name)
                return _from[i];
        }
        return null;
    }

    /// <summary>取得陣列中相同名稱的物件 Index</summary>
    public static int FindIndexByName<T>(T[] _from, string _name) where T : Component
    {
        for (int i = 0; i < _from.Length; i++)
        {
            if (_from[i].name == _name)
                return i;
        }
        return -1;
    }

    /// <summary>陣列目標 Index 偏移量校正</summary>
    /// <param name="_nowIndex">陣列中目前所在的位置</param>
    /// <param name="_offset">希望偏移量或偏移速度</param>
    /// <param name="_array">陣列</param>
    /// <param name="_goUp">偏移方向，true:偏移後索引往前方，false:偏移後索引往後方，預設往前方</param>
    public static IndexData<T> GetArrayShifeIndex<T>(int _nowIndex, int _offset, T[] _array, bool _goUp = true)
    {
        // Wraps only once, so _offset must not exceed the array length. With 8 entries, 6 shifted
        // up by 3 gives 1, and 1 shifted down by 3 gives 6.
        if (!_goUp)
        {
            _nowIndex -= _offset;

            if (_nowIndex < 0)
                _nowIndex = _array.Length + _nowIndex;
        }
        else
        {
            _nowIndex += _offset;

            if (_nowIndex > _array.Length - 1)
                _nowIndex -= _array.Length;
        }

        return new IndexData<T>(_nowIndex, _array[_nowIndex]);
    }
}

/// <summary>
/// Result of GetArrayShifeIndex: the wrapped index and the element stored there, both read-only.
/// </summary>
public class IndexData<T>
{
    public int Index { get; private set; }
    public T Data { get; private set; }

    public IndexData(int _index, T _data)
    {
        Index = _index;
        Data = _data;
    }
}
