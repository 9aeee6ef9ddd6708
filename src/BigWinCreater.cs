/*
 * Loads a BigWinBase through ResourcePrefab, waits until its ShowWin finishes, then calls Destory
 * on the ResourcePrefab.
 */
using System.Collections;
using UnityEngine;

public class BigWinCreater : BigWinBase
{
    [SerializeField] ResourcePrefab resourcePrefab;
    public override IEnumerator ShowWin(WinType winType, int score)
    {
        yield return resourcePrefab.Load<BigWinBase>().ShowWin(winType, score);
        resourcePrefab.Destory();
    }
}
