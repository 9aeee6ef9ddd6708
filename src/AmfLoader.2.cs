/*
 * Serves the raw bytes of the first serialized TextAsset, and loads its own shared asset through
 * ResourceCenter from "LobbyToGame/".
 */
using UnityEngine;

public class AmfLoader : Sirenix.OdinInspector.SerializedScriptableObject
{
    [SerializeField] TextAsset[] AMFDatas;
    [SerializeField] object obj;

    public byte[] GetBytes()
    {
        return AMFDatas[0].bytes;
    }
    
    static public AmfLoader Instance
    {
        get
        {
            return (AmfLoader)ResourceCenter.instance.getResource("AmfLoader", string.Empty, "LobbyToGame/");
        }
    }
}
