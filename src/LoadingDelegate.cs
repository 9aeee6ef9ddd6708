/*
 * Declares delegate types for loading callbacks: a parameterless callback, a progress callback,
 * and finish callbacks that pass a Unity object, a plain object, a string or an ArrayList together
 * with a name. Only the signatures are declared here; nothing here invokes them.
 */
using System.Collections;
public class LoadingDelegate
{

    public delegate void VoidDelegate();
    /// <summary>
    /// 載入中的回呼
    /// </summary>
    public delegate void LoadingProgressDelegate(float progress, string name, params object[] args);
    /// <summary>
    /// 載入完成的回呼
    /// </summary>
    public delegate void LoadingFinishedDelegate(UnityEngine.Object obj, string name, params object[] args);
    /// <summary>
    /// 載入完成物件類型回呼
    /// </summary>
    public delegate void LoadingObjectFinishedDelegate(string fileName, object resultObject);
    /// <summary>
    /// 載入完成字串類型回呼
    /// </summary>
    public delegate void LoadingStringFinishedDelegate(string fileName, string result);
    /// <summary>
    /// 載入完成陣列類型回呼
    /// </summary>
    public delegate void LoadingArrayListFinishedDelegate(string fileName, ArrayList resultList);
}
