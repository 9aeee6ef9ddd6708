/*
 * Plays a symbol's animation by swapping the Animator controller on its image and puts the sprite
 * back when stopped. setSymbolId must be called first, since PlayAnimation does nothing while the
 * id is -1; the controller is picked from SangoModule.AnimatorSym by symbol id, or entry 13 for a
 * wild. isPlaying keeps a second play from overwriting the saved sprite, and StopAnimation undoes
 * one play.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 三國-船長 特殊百搭需要切換sprite跟特效，統一繼承這個類別
/// </summary>
public class Sango_SymboAnimation : MonoBehaviour
{
    public SangoModule m_sangomodel;
    public Image m_Image;
    public Image m_Rectbase;

    private int SymbolId = -1; //圖示ID
    private Animator m_animator;

    /// <summary>
    /// Public and cleared by both SetSprite and setSymbolId, so it must be set true after those for
    /// the wild controller to be used.
    /// </summary>
    public bool isWild = false;
    private Sprite Temp_sprite;

    public bool isPlaying = false; //播放中

    #region
    public int getSymbolId { get { return SymbolId; } }
    #endregion

    void Awake()
    {
        m_animator = m_Image.gameObject.GetComponent<Animator>();
    }

    public void SetSprite(Sprite sprite)
    {
        m_Image.sprite = sprite;
        isWild = false;
    }

    public void PlayAnimation()
    {
        if (isPlaying == true || SymbolId == -1) //防止切換ICON的中途SP操作,防止無圖示
            return;

        // The sprite is saved because the animation may change it; StopAnimation restores it.
        Temp_sprite = m_Image.sprite;

        if (!isWild)
        {
            m_animator.runtimeAnimatorController = m_sangomodel.AnimatorSym[SymbolId];
        }
        else
        {
            m_animator.runtimeAnimatorController = m_sangomodel.AnimatorSym[13];
        }
        isPlaying = true;
    }

    public void StopAnimation(bool isBonus = false)
    {
        if (isPlaying == false)
            return;

        if (m_animator.runtimeAnimatorController != null)
        {
            m_animator.runtimeAnimatorController = null;
        }

        // With isBonus the sprite left by the animation is kept instead of being restored.
        if ((Temp_sprite != null) && (!isBonus))
        {
            m_Image.sprite = Temp_sprite;
        }
        Temp_sprite = null;
        isPlaying = false;
    }

    public void setSymbolId(int id)
    {
        this.isWild = false;
        this.SymbolId = id;
        // The base frame is shown for ids of 3 or less, including the unset -1.
        m_Rectbase.gameObject.SetActive(id <= 3);
    }

    //播放Bonus動畫，傳入的參數是Bonus Symbol ID
    public bool PlayBonusAnim(int bonus)
    {
        if (bonus == this.SymbolId)
        {
            PlayAnimation();
        }
        // Returns whether this symbol matches, even if PlayAnimation was skipped because an
        // animation was already playing.
        return bonus == this.SymbolId;
    }

}
