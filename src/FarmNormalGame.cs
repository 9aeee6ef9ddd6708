/*
 * Holds the scene parts of the FARM base screen and drives a few of them directly: a star's
 * animation, the way-result panel and the timed transition into the tree game. The remaining
 * fields are only stored here; none of the methods below touch them.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The FARM base screen that FarmGameMain drives: reels, stage boxes, way results, and the way into the apple-tree free game.
/// </summary>
public class FarmNormalGame : MonoBehaviour
{
    public FarmSlotMachine slotMachine;
    public GearsSprite slotBox;
    public FarmEnergy starBox;
    public GearsAnimator gearsAnimator;
    public FarmBonusSymbol[] stars;
    public Text unbonusCount;
    public GameObject result;
    public Text resultCount;
    public Text resultScore;
    public FarmFreeGameTree freegame;
    public GameObject toTree;
    public float toTreeTime = 1.5f;
    public GameObject treeEnd;
    public GameObject freeGameEnd;
    public Text freeGameScore;

    public void StarPlay(int index)
    {
        // index is used as is; a value outside stars throws.
        stars[index].Play();
    }

    public void ShowResult(int count, int score)
    {
        resultCount.text = count.ToString();
        // "N0" formats with group separators and no decimals in the current culture, so 12345
        // shows as 12,345 in an English culture.
        resultScore.text = score.ToString("N0");
        result.SetActive(true);
    }

    public void HideResult()
    {
        result.SetActive(false);
    }

    /// <summary>
    /// A coroutine, so it does nothing unless a caller starts or yields it. The music changes
    /// before the banner shows, and the banner stays up for toTreeTime seconds.
    /// </summary>
    public IEnumerator ToAppleTree()
    {
        AudioManager.instance.BGM_Change(130004);
        toTree.SetActive(true);
        yield return new WaitForSeconds(toTreeTime);
        toTree.SetActive(false);
    }
}
