/*
 * Turntable display. SetTexts labels its segments, StartTurn hides the arrow, plays two sounds and
 * starts every DOTweenAnimation on the rotate and rotateX objects, and Wait returns a yield that
 * holds until End is called.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TurnTable : MonoBehaviour
{
    public DOTweenAnimation rotate;
    public DOTweenAnimation rotateX;
    public Text[] texts;
    public GameObject arrow;
    private bool isWait = true;

    public void SetTexts(params string[] strs)
    {
        for (int i = 0; i < texts.Length; i++)
        {
            // Strings repeat in a cycle, so 8 texts and 3 strings give a, b, c, a, b, c, a, b;
            // strs needs at least one entry.
            texts[i].text = strs[i%strs.Length];
        }
    }

    public WaitWhile Wait()
    {
        // isWait is never set back to true here, so once End has run, every later Wait finishes at
        // once.
        return new WaitWhile(()=> isWait);
    }

    public void End()
    {
        isWait = false;
    }
    public void StartTurn()
    {
        arrow.SetActive(false);
        AudioManager.instance.EffectSound_Play(190018, 0.8f, false, 0);
        AudioManager.instance.EffectSound_Play(190011, 0.8f);
        foreach (var c in rotate.GetComponents<DOTweenAnimation>())
        {
            c.DOPlay();
        }
        foreach (var c in rotateX.GetComponents<DOTweenAnimation>())
        {
            c.DOPlay();
        }
    }
    
}
