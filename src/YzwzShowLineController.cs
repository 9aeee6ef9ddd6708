using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The winning lines of one YZWZ spin (and the bonus symbols' line) that the states show one by one.
/// </summary>
public class YzwzShowLineController
{
    public MonoBehaviour mono;
    public int lineCount;
    public List<YzwzSingleLine> singleLines = new List<YzwzSingleLine>();
    public List<int> lineIDs = new List<int>();
    public YzwzSingleLine bonusLines = new YzwzSingleLine();

    public void ResetSelf()
    {
        foreach (YzwzSingleLine line in singleLines)
        {
            line.StopShow();
        }
        bonusLines.StopShow();
        singleLines.Clear();
        lineIDs.Clear();
        lineCount = 0;
    }
}
