/*
 * Runs a pick-one reveal: Play waits until OnSelect records a choice or auto-play is on, then
 * lights the chosen crystal. It then starts one RunScore count-up per slot. The chosen slot counts
 * to result and the other slots take the values of other in order. When the chosen slot finishes,
 * it plays the win sound and passes result to setScore. Play ends once every counter has called
 * back, then stops the loop sound. Once selectIndex is set, OnSelect ignores later calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MagicBonusB : MonoBehaviour
{
    public Magic_CrystalControl magicCrystalControl;
    public Text[] texts;
    public AnimationCurve[] curves;
    int selectIndex = -1;
    public IEnumerator Play(int result, int[] other, Func<bool> autoPlayGetter, Action<int> setScore)
    {
        yield return new WaitWhile(() => selectIndex < 0 && !autoPlayGetter.Invoke());
        // Auto-play overrides any manual choice and always picks slot 0.
        selectIndex = autoPlayGetter.Invoke() ? 0 : selectIndex;

        magicCrystalControl.SetPress(selectIndex);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Spin);
        yield return new WaitForSeconds(0.3f);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Final_Count_Loop);
        int endCount = 0;
        // There are other.Length + 1 slots, so texts and curves need at least that many entries.
        for (int i = 0; i < other.Length + 1; i++)
        {
            int tTemp = i;
            // Slots before the chosen one take other[i], and later slots shift back by one. With
            // selectIndex 2 and other {a,b,c,d}, slots 0–4 show a, b, result, c, d. tTemp keeps
            // each callback's own slot.
            StartCoroutine(new RunScore(texts[i], i == selectIndex ? result : (i < selectIndex ? other[i] : other[i - 1]), curves[i], () =>
            {
                if(tTemp == selectIndex)
                {
                    AudioManager.instance.EffectSound_Play(EffectSound.Play_UI_Mega_Win);//mega win
                    setScore.Invoke(result);
                }
                endCount += 1;
            }));
        }
        yield return new WaitWhile(() => endCount < other.Length + 1);
        AudioManager.instance.EffectSound_Stop(EffectSound.Play_UI_Final_Count_Loop);
    }
    public void OnSelect(int index)
    {
        if(selectIndex < 0)
        {
            selectIndex = index;
        }
    }

    /// <summary>
    /// Count-up that Unity advances each frame by polling keepWaiting. The curve value at the
    /// elapsed seconds acts as a rate in points per second, and is multiplied by deltaTime. A curve
    /// held at 600 at 60 fps adds about 10 per frame.
    /// </summary>
    public class RunScore : CustomYieldInstruction
    {
        Text text;
        int score;
        Action onEnd;
        AnimationCurve curve;
        float start;
        float runScore;
        bool startEnd;
        float startEndScore = 200;
        float startEndScore2 = 50;
        public RunScore(Text text, int score, AnimationCurve curve, Action onEnd)
        {
            this.text = text;
            this.score = score;
            this.onEnd = onEnd;
            this.curve = curve;
            start = Time.time;
        }
        public override bool keepWaiting
        {
            get
            {
                float nowTime = Time.time - start;
                runScore += curve.Evaluate(nowTime) * Time.deltaTime;
                // A score of 0 ends on the first poll, because runScore starts at 0. The final
                // exact score replaces the truncated running value before onEnd fires.
                if (runScore < score)
                {                    
                    text.text = ((int)runScore).ToString();                    
                } else
                {
                    text.text = score.ToString();
                    onEnd.Invoke();
                    return false;
                }
                return true;
            }
        }
    }
}
