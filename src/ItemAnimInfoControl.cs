/*
 * Shows an item's name, description and icon, then fades out and reports completion. setInfo fills
 * the texts and icon while hiding the object, so activeInfo(true) must follow to display it;
 * activeInfo(false) just hides it.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ItemAnimInfoControl : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup canvasGroup;
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text infoText;
    [SerializeField]
    private Image iconImage;
    private const int iMinItemValue = 1;

    public void activeInfo(bool enable, Action CompleteCallBack = null)
    {
        base.gameObject.SetActive(enable);
        if (enable)
        {
            canvasGroup.alpha = 1f;
            Sequence sequence = DOTween.Sequence();
            // PrependInterval puts a 2.3 s hold before the 1.3 s fade, so the callback runs about
            // 3.6 s after activation.
            sequence.Append(canvasGroup.DOFade(0f, 1.3f));
            sequence.PrependInterval(2.3f);
            sequence.OnComplete(delegate
            {
                if (CompleteCallBack != null)
                {
                    CompleteCallBack();
                }
            });
            sequence.Rewind(true);
            sequence.Play();
        }
    }

    public void setInfo(ItemData itemData, int itemValue)
    {
        base.gameObject.SetActive(false);
        if (itemData != null)
        {
            // Values above 1 are inserted into the name and description as {0}; 12345 becomes
            // "12,345" under an English culture.
            if (itemValue > 1)
            {
                string arg = itemValue.ToString("N0");
                titleText.text = string.Format(itemData.getItemName(), arg);
                infoText.text = string.Format(itemData.getItemfunctionDesc(), arg);
            }
            else
            {
                titleText.text = itemData.getItemName();
                infoText.text = itemData.getItemfunctionDesc();
            }
            string iconId = itemData.iconId;
            if (!string.IsNullOrEmpty(iconId))
            {
                Sprite itemIcon = ItemBoxController.Instance.getItemIcon(iconId);
                // If no icon is found, the previous sprite stays.
                if (itemIcon != null)
                {
                    iconImage.sprite = itemIcon;
                }
            }
        }
    }
}
