/*
 * Writes the score to an optional Text, then keeps ShowWin suspended until OnEnd is called.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BigWinAnim : BigWinBase
{
    public Text score;
    bool isEnd;

    public override IEnumerator ShowWin(WinType winType, int score = 0)
    {
        isEnd = false;
        if (this.score != null)
        {
            this.score.text = score.ToString();
        }
        // This is checked every frame, so the coroutine never finishes unless OnEnd is called.
        yield return new WaitWhile(() => !isEnd);
    }

    public void OnEnd()
    {
        isEnd = true;
    }
}
