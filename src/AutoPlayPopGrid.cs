/*
 * Fills one text row of the round-count picker from its index: index 1 shows the string-table
 * entry that SetAutoRound treats as unlimited, indexes 2 to 7 show fixed counts from 50 to 1000,
 * and 0 or anything above 7 is blank.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoPlayPopGrid : MonoBehaviour, IInfiniteItem 
{
    public int itemIndex { get; set; }

    public void Init()
    {
        SetAutoRoundGrid();
    }

    public void CreateData(int index)
    {
        itemIndex = index;
    }

    /// <summary>
    /// Reused rows get a new index and redraw; CreateData only stores the index.
    /// </summary>
    public void UpdateData(int pageIndex)
    {
        itemIndex = pageIndex;
        SetAutoRoundGrid();
    }

    private void SetAutoRoundGrid()
    {
        if (itemIndex == 0 || itemIndex > 7)
        {
            transform.GetComponent<Text>().text = string.Empty;
        }
        else
        {
            switch (itemIndex)
            {
                case 1:
                    transform.GetComponent<Text>().text = StringTable_AMFConfig.instance.GetString(1901044);
                    break;
                case 2:
                    transform.GetComponent<Text>().text = "50";
                    break;
                case 3:
                    transform.GetComponent<Text>().text = "100";
                    break;
                case 4:
                    transform.GetComponent<Text>().text = "150";
                    break;
                case 5:
                    transform.GetComponent<Text>().text = "300";
                    break;
                case 6:
                    transform.GetComponent<Text>().text = "500";
                    break;
                case 7:
                    transform.GetComponent<Text>().text = "1000";
                    break;
            }
        }
    }
}
