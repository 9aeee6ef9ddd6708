/*
 * Unity ScriptableObject asset holding a keys array and a values array.
 */
using UnityEngine;

[System.Serializable]

public class AssetsbundleCategory : ScriptableObject
{

    public string[] keys;
    public string[] values;

}
