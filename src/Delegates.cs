/// <summary>
/// Delegate signatures for callbacks that take an object, a WWW or a UnityWebRequest.
/// </summary>
public delegate void VoidDelegate(object obj);

public delegate void WWWCallBack(UnityEngine.WWW www);

public delegate void WWWRedircetCallBack(UnityEngine.Networking.UnityWebRequest www);
