using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sango's jackpot win show: the score is shown for showTime, then hidden and onEnd called.
/// </summary>
public class SangoAnimation : MonoBehaviour
{
    public GameObject jpWin;
    public Text jpScore;
    public float showTime = 3f;

    public void PlayJPWIN(string score, VoidDelegate onEnd)
    {
        jpScore.text = score;
        jpWin.SetActive(true);
        StartCoroutine(End(onEnd));
    }

    private IEnumerator End(VoidDelegate onEnd)
    {
        yield return new WaitForSeconds(showTime);
        jpWin.SetActive(false);
        if (onEnd != null)
            onEnd(null);
    }
}
