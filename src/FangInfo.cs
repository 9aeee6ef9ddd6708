using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills one row with a name from the string table at ID 41000 + fangID and a count. Font size
/// becomes 24 when this object's own name has five characters and 30 otherwise, but only when the
/// current size is 30 or less.
/// </summary>
public class FangInfo : MonoBehaviour
{
    public Text fangName;
    public Text fangCount;

    public void SetFangName(int fangID)
    {
        int size = 30;
        
        if (name.Length == 5)
        {
            size = 24;
        }

        fangName.text = StringTable_AMFConfig.instance.GetString(41000 + fangID);

        if (fangName.fontSize <= 30)
        {
            fangName.fontSize = size;
        }
    }

    public void SetFangCount(int count)
    {
        fangCount.text = count.ToString();
    }
}
