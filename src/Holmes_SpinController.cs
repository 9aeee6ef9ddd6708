/*
 * Swaps a Spine graphic to the given skeleton asset, loops the named animation on track 0, and
 * centres the graphic at the given position.
 */
using UnityEngine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine.UI;

public class Holmes_SpinController : MonoBehaviour
{
    public SkeletonGraphic m_Graphic;


    public void setSpinedata(spinedata data)
    {
        m_Graphic.skeletonDataAsset = data.DataAsset;
        m_Graphic.startingAnimation = data.AnimName;
        m_Graphic.Validate();
        m_Graphic.AnimationState.SetAnimation(0, data.AnimName, true);
        m_Graphic.gameObject.transform.localScale = data.scale;
        m_Graphic.gameObject.transform.localPosition = data.pos;

        Vector2 _setPivot = new Vector2(0.5f, 0.5f);
        m_Graphic.rectTransform.anchorMin = _setPivot;
        m_Graphic.rectTransform.anchorMax = _setPivot;
        m_Graphic.rectTransform.pivot = _setPivot;
        m_Graphic.rectTransform.anchoredPosition = new Vector2(data.pos.x, data.pos.y);


        // Toggling the object off and on re-runs its OnDisable and OnEnable handlers after the
        // swap.
        m_Graphic.gameObject.SetActive(false);
        m_Graphic.gameObject.SetActive(true);
    }

    
}
