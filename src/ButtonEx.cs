/*
 * Subclasses Unity's Button so that each selection state changes the image's material instead of
 * relying only on the default transition. Disabled uses the game setting's GaryMat, highlighted
 * uses its HightLightMat, and pressed tints the image gray. Start turns navigation off.
 * toHightLigt and toNormal let other code set or clear the highlight material directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonEx : Button
{
    private void Start()
    {
        navigation = new UnityEngine.UI.Navigation { mode = UnityEngine.UI.Navigation.Mode.None };
    }

    protected override void DoStateTransition(SelectionState state, bool instant)
    {
        // Color is reset to white on every transition, so the gray set for Pressed does not carry
        // into later states.
        image.color = Color.white;


        switch (state)
        {

            case SelectionState.Disabled:
                if (transition == Transition.SpriteSwap)
                    if (spriteState.disabledSprite != null)
                        image.sprite = spriteState.disabledSprite;
                image.material = UtilityConfig.GetGameSetting().GaryMat;


                break;
            case SelectionState.Normal:
                if (transition == Transition.SpriteSwap)
                    if (spriteState.highlightedSprite != null)
                        image.sprite = spriteState.highlightedSprite;
                image.material = null;

                break;
            case SelectionState.Highlighted:
                image.material = UtilityConfig.GetGameSetting().HightLightMat;

                break;
            case SelectionState.Pressed:
                image.material = null;
                image.color = Color.gray;
                break;
        }
    }


    public void toHightLigt()
    {
        this.image.material = UtilityConfig.GetGameSetting().HightLightMat;
    }

    public void toNormal()
    {
        this.image.material = null;
    }
}
