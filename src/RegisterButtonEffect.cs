/*
 * Pulses an image and cross-fades a label between two string-table texts in a repeating cycle.
 * OnEnable caches the Text and starts the pulse, whose completion calls Fade, which swaps the
 * label and starts the next pulse.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RegisterButtonEffect : MonoBehaviour {

    public Image myImage;

    public GameObject mTxtObj;
    private Text mText;

    private string sAction = string.Empty;
    private string sAction2 = string.Empty;

    public int iActionIndex;
    public int iActionIndex2;
    private bool ShowTxt;

    private void Start()
    {
        sAction = StringTable_AMFConfig.instance.GetString(iActionIndex);
        sAction2 = StringTable_AMFConfig.instance.GetString(iActionIndex2);
        mText.text = sAction;
    }

    void OnEnable()
    {
        // Unity calls OnEnable before Start, so mText must be cached here for Start to write to
        // it.
        mText = mTxtObj.GetComponent<Text>();
        PlayDoTween();
    }

    private void PlayDoTween()
    {
        myImage.DOKill();
        // Four yoyo loops go to alpha 0.7 and back twice, ending at the starting alpha; DOKill
        // first stops any pulse left from an earlier enable.
        myImage.DOFade(0.7f, 0.4f).SetEase(Ease.InOutQuart).SetLoops(4, LoopType.Yoyo).SetDelay(2f).SetAutoKill(false).OnComplete(DoText);
    }

    private void DoText()
    {
        Fade();
    }

    private void Delay()
    {
        if (ShowTxt) {
            mText.DOText("立即註冊", 1).SetEase(Ease.Linear).SetAutoKill(false).OnComplete(PlayDoTween);
            ShowTxt = false;
        }
        else {
            mText.DOText("賺10萬C幣", 1).SetEase(Ease.Linear).SetAutoKill(false).OnComplete(PlayDoTween);
            ShowTxt = true;
        }
    }

    private void Fade()
    {
        // ShowTxt starts false, so the first swap shows sAction2, the next sAction, alternating.
        if (ShowTxt) {   //為true時
            mText.DOFade(0, 0.4f).SetEase(Ease.InOutQuart).SetAutoKill(false).OnComplete(() =>
            {
                mText.text = sAction;
                mText.DOFade(1, 0.4f);
            });
            ShowTxt = false;
        }
        else {   //为false时
            mText.DOFade(0, 0.4f).SetEase(Ease.InOutQuart).SetAutoKill(false).OnComplete(() =>
            {
                mText.text = sAction2;
                mText.DOFade(1, 0.4f);
            });
            ShowTxt = true;
        }
        // The next pulse starts at once; its 2 second delay covers the 0.8 second fade out and in.
        PlayDoTween();
    }
}
