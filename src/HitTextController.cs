/*
 * Shows a hit count with a pop-in scale tween, and hides the background image and both texts two
 * seconds after the latest hit.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class HitTextController : MonoBehaviour
{
    public UnityEngine.UI.Text _text;
    public UnityEngine.UI.Text _text02;
    private Tween tween;


    public void DoHit(int num)
    {
        gameObject.GetComponent<Image>().enabled = true;
        _text02.gameObject.SetActive(true);
        _text.gameObject.SetActive(true);
        // Kills any running pop-in so rapid hits restart from zero scale; CancelInvoke likewise
        // resets the two-second hide timer.
        tween.Kill(false);
        _text.text = num.ToString();
        _text.transform.localScale = Vector3.zero; 
        tween = _text.transform.DOScale(1F, 0.4F).SetEase(Ease.OutExpo);
        tween.Play();
        CancelInvoke("CloseObj");
        Invoke("CloseObj", 2f);
    }

    private void CloseObj()
    {
        gameObject.GetComponent<Image>().enabled = false;
        _text02.gameObject.SetActive(false);
        _text.gameObject.SetActive(false);
    }
}
