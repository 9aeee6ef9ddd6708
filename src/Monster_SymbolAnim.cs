/*
 * Shows the animated version of one reel symbol. Index 20 uses an Animator and hides the reel's
 * temporary image at baseParent; other indices play a looping Spine animation named after the
 * index. Reset fades the Spine out and restores the hidden image.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
public class Monster_SymbolAnim : MonoBehaviour //这是轮盘上图案的脚本
{
    public SkeletonGraphic Symbol_Spine;
    public Animator SymbolAnimator;

    public MonsterSlotMachine SlotMachine;//用来创建临时图片
    public Transform baseParent;//用来查找临时图片在轮盘上的位置
    private Image Temp_image;
    private int Index;

    public void setAnim(int index)
    {
        Index = index;
        Symbol_Spine.gameObject.SetActive(false);
        SymbolAnimator.gameObject.SetActive(false);
        if (index == 20)
        {
            SymbolAnimator.gameObject.SetActive(true);
            var image = SlotMachine.getTempImage(baseParent);
            if (image != null)
            {
                image.gameObject.SetActive(false);
                Temp_image = image;
            }
        }
        else
        {
            Symbol_Spine.gameObject.SetActive(true);
            Symbol_Spine.Skeleton.SetToSetupPose();
            // Clearing the tracks after resetting to the setup pose makes the new looping
            // animation start from the setup pose.
            Symbol_Spine.AnimationState.ClearTracks();
            Symbol_Spine.AnimationState.SetAnimation(0, index.ToString(), true);
        }
    }

    public void AnimPlay()
    {
        if (Index == 20)
        {
            SymbolAnimator.gameObject.SetActive(true);
            var image = SlotMachine.getTempImage(baseParent);
            if (image != null)
            {
                image.gameObject.SetActive(false);
                Temp_image = image;
            }
        }
        else
        {
            Symbol_Spine.color = new Color(1f, 1f, 1f, 1f);
        }
    }

    public void Reset()
    {
        Symbol_Spine.color = new Color(1f, 1f, 1f, 0f);
        SymbolAnimator.gameObject.SetActive(false);
        // Only the most recently hidden image is remembered, so Reset restores just that one.
        if (Temp_image != null)
        {
            Temp_image.gameObject.SetActive(true);
            Temp_image = null;
        }
    }
}
