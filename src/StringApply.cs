using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the Text on this GameObject from the string table by StringID; rerun when the language changes.
/// </summary>
public class StringApply : MonoBehaviour
{
    public int StringID;

    public void Start()
    {
        Text text = GetComponent<Text>();
        if (text != null)
            text.text = StringTable_AMFConfig.instance.GetString(StringID);
    }
}
