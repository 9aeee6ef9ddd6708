/*
 * Looping pulse on the attached image: each one-second cycle scales it up to 6 while fading it
 * out, then restarts.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DailyRewardEffect : MonoBehaviour
{
    private Sequence seqeffect;
    private Sequence seqeffect2;
    private RectTransform round;

    // Use this for initialization
    private void Start()
    {
        round = GetComponent<RectTransform>();
        seqeffect = DOTween.Sequence();
        seqeffect.Append(round.DOScale(6, 1));
        seqeffect.Join(GetComponent<Image>().DOFade(0, 1));
        // A loop count of -1 repeats the sequence forever, so the scale and fade restart each
        // second.
        seqeffect.SetLoops(-1);
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
