/*
 * Shows a scatter symbol effect. For a bonus, the whole object scales to 3x over one second while
 * fading, then hides. Otherwise the image is placed on a symbol effect's cell, aligned by the
 * symbol's position type, and the Spine "animation" plays once.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HolmesScatter : MonoBehaviour
{
    public Image image;
    public GameObject m_Parent;
    public HolmesSlotMachine Slotmachine;
    public SkeletonGraphic m_Graphic;

    public void setScatterIndex(int index, HolmesSymbolData.SymbolData data, bool isBonus = false)
    {
        // Killing running tweens and resetting the scale keeps a repeated call from continuing a
        // half-finished scale.
        gameObject.transform.DOKill();
        gameObject.transform.localScale = Vector3.one;
        if (isBonus)
        {
            gameObject.SetActive(true);
            gameObject.transform.DOFadeIn(0); 
            gameObject.transform.DOScale(new Vector3(3, 3, 1), 1).OnComplete(() => { gameObject.SetActive(false); });
            gameObject.transform.DOFadeOut(0.7f);
        }
        else
        {
            // Parenting under the indexed effect and zeroing anchoredPosition puts the image on
            // that cell. SetParent keeps the world position by default, so the move back to
            // m_Parent leaves it there.
            image.gameObject.transform.SetParent(Slotmachine.SymbolEffects[index].gameObject.transform);
            setSpritePos(data._Postype, image);
            image.gameObject.transform.SetParent(m_Parent.transform);
            gameObject.SetActive(true);
            m_Graphic.AnimationState.ClearTracks();
            m_Graphic.AnimationState.SetAnimation(0, "animation", false);
        }

    }

    public void PlayLoop()
    {
        gameObject.SetActive(true);
        m_Graphic.AnimationState.SetAnimation(0, "LOOP", true);
    }

    public void HideScatter()
    {
        gameObject.SetActive(false);
    }

    public void setSpritePos(HolmesSymbolData.PosType _Postype, Image image)
    {
        switch (_Postype)
        {
            case HolmesSymbolData.PosType.Up:
                image.rectTransform.SetAlign(0, 1);
                break;
            case HolmesSymbolData.PosType.Mid:
                image.rectTransform.SetAlign(0.5f, 0.5f);
                break;
            case HolmesSymbolData.PosType.Down:
                image.rectTransform.SetAlign(0, 0);
                break;
        }
        image.rectTransform.anchoredPosition = Vector3.zero;
    }
}
