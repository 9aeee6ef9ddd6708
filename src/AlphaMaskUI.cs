/*
 * Full-screen fade mask kept as a static singleton, with either an alpha fade on img or an
 * expanding or shrinking circle object tweened with DOTween. SetColor chooses the color for the
 * next transition, and each transition resets it to black when done. Toggle runs the chosen
 * transition and calls an optional callback when its tween completes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class AlphaMaskUI : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to wake; later instances leave it unchanged.
    /// </summary>
    public static AlphaMaskUI Instance;
    public  GameObject CircleObj;
    public Image img;
    /// <summary>
    /// Set only by the circle transition, so a second circle toggle is ignored while one runs;
    /// Normal fades do not check it.
    /// </summary>
    bool isPlaying;
    Color defultColor = Color.black;

    public enum MaskType { Normal, Circle }

    void Awake()
    {
        if (Instance == null)
        {
            isPlaying = false;
            Instance = this;
            SetColor(Color.black);
        }
    }
    public void SetColor(Color _color)
    {
        // Holds only until the next transition completes, since both transitions reset the color
        // to black.
        defultColor = _color;
    }

    /// <summary>
    /// Changes only the alpha of img right away, keeping its current RGB.
    /// </summary>
    public void SteMask(float a)
    {
        img.color = new Color(img.color.r, img.color.g, img.color.b, a);
    }

    public void Toggle(bool open, float time ,MaskType type,Action callBack = null)
    {
        switch (type)
        {
            case MaskType.Circle:
                if (isPlaying) { return; }
                // Opening scales the circle up to 4000, closing back down to 1.
                float scale = open ? 4000 : 1;
                img.enabled = true;
                CircleObj.SetActive(true);
                isPlaying = true;
                img.color = defultColor;
                CircleObj.transform
                    .DOScale(scale, time)
                    .SetEase(Ease.OutQuad)
                    .OnComplete(() =>
                    {
                        isPlaying = false;
                        if (open)
                        {
                            // Once opened, the mask image is disabled; after closing, the circle
                            // is hidden and the image stays enabled with the mask color.
                            img.enabled = false;
                        }
                        else
                        {
                            CircleObj.SetActive(false);
                            defultColor = Color.black;
                        }
                        if (callBack != null) { callBack(); }
                    }).Play();
                break;
            case MaskType.Normal:
                img.enabled = true;
                // Opening fades from alpha 1 to 0 and closing from 0 to 1, because the start alpha
                // is set to 1 - alpha before the fade.
                float alpha = open ? 0 : 1;
                CircleObj.SetActive(false);
                img.color = new Color(defultColor.r, defultColor.g, defultColor.b,1-alpha);
                // Kills running tweens on img so a new fade does not overlap an unfinished one.
                img.DOKill();
                img.DOFade(alpha, time).OnComplete(() => 
                {
                    defultColor = Color.black;
                    if (callBack != null) { callBack(); }
                }).Play();
                break;
        }
    }
}
