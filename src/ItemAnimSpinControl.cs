/*
 * Shows a spin reward item's name and icon, keeps a completion callback and activates itself.
 * ShowCompleteCallBack hides the object and runs the callback, and PlaySpinRewardSound plays the
 * reward sound effect.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ItemAnimSpinControl : MonoBehaviour
{
    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text infoText;
    [SerializeField]
    private Image iconImage;
    private Action CompleteCallBack;

    public void SetInfo(ItemData itemData, Action completeCallBack = null)
    {
        // A null item logs and returns, leaving the object's state and callback as they were.
        if (itemData == null)
        {
            Debuger.Log("ItemAnimSpinControl itemData is null.");
            return;
        }
        infoText.text = itemData.getItemName();
        string iconId = itemData.iconId;
        if (!string.IsNullOrEmpty(iconId))
        {
            Sprite itemIcon = ItemBoxController.Instance.getItemIcon(iconId);
            // If no sprite is found, the previous icon stays shown.
            if (itemIcon != null)
            {
                iconImage.sprite = itemIcon;
            }
        }
        if (this.CompleteCallBack != null)
        {
            this.CompleteCallBack = null;
        }
        // This replaces any callback kept from an earlier SetInfo.
        this.CompleteCallBack = completeCallBack;
        base.gameObject.SetActive(true);
    }

    public void PlaySpinRewardSound()
    {
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_NewRewardItem, false, 0f, 0.8f);
    }

    public void ShowCompleteCallBack()
    {
        base.gameObject.SetActive(false);
        if (CompleteCallBack != null)
        {
            CompleteCallBack();
        }
    }
}
