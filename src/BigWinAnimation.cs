/*
 * Writes the score to one required Text and one optional Text, and plays sound effect Audionum. It
 * then waits for OnEnd and holds for three more seconds before ShowWin ends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BigWinAnimation : BigWinBase
{
    public Text score;
    public Text scoreLight;
    public int Audionum;
    bool isEnd;

    public override IEnumerator ShowWin(WinType winType, int score)
    {
        // Reset first so that each show waits for its own OnEnd.
        isEnd = false;
        this.score.text = score.ToString();
        if (scoreLight != null)
        {
            scoreLight.text = score.ToString();
        }

        AudioManager.instance.EffectSound_Play(Audionum, 0.8f);
        yield return new WaitWhile(() => !isEnd);

        yield return new WaitForSeconds(3f);
    }

    public void OnEnd()
    {
        isEnd = true;
    }
}
