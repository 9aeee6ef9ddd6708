/*
 * Animates one slot symbol by giving its Animator a controller chosen by the name of the sprite
 * shown. PlayAnimation remembers the current sprite, and StopAnimation removes the controller and
 * puts that sprite back. isPlaying makes repeated play or stop calls do nothing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Halloween_SymboAnimation : MonoBehaviour
{
    public AnimationClip[] SymbolAnimation;
    public Animation m_Animation;
    public Image m_Image;
    public RuntimeAnimatorController[] Animators;

    private Animator m_animator;

    /// <summary>
    /// Holds the sprite shown before the animation started, because the animator can change
    /// m_Image.sprite while it runs.
    /// </summary>
    private Sprite Temp_sprite;

    public bool isPlaying;

    private void Awake()
    {
        m_animator = this.gameObject.GetComponent<Animator>();
    }

    public void SetSprite(Sprite sprite)
    {
        m_Image.sprite = sprite;
    }

    public void PlayAnimation()
    {
        // Without this guard, a second call would save a sprite the animator had changed as the
        // one to restore.
        if (isPlaying)
        {
            return;
        }

        Temp_sprite = m_Image.sprite;
        int arrayIndex = 0;
        // Thirteen sprite names map to controller indices 0–12; any other name falls back to
        // controller 0.
        switch (m_Image.sprite.name)
        {
            case "halloween_sym_ftd01":
                arrayIndex = 0;
                break;
            case "halloween_sym_fcn01":
                arrayIndex = 1;
                break;
            case "halloween_sym_fzb01":
                arrayIndex = 2;
                break;
            case "halloween_sym_fpn01":
                arrayIndex = 3;
                break;
            case "halloween_sym_fgt01":
                arrayIndex = 4;
                break;
            case "halloween_sym_fsw01":
                arrayIndex = 5;
                break;
            case "halloween_sym_fsl01":
                arrayIndex = 6;
                break;
            case "halloween_sym_fct01":
                arrayIndex = 7;
                break;
            case "halloween_sym_fwh01":
                arrayIndex = 8;
                break;
            case "halloween_sym_fbe01":
                arrayIndex = 9;
                break;
            case "halloween_sym_fbt01":
                arrayIndex = 10;
                break;
            case "halloween_sym_fvp01":
                arrayIndex = 11;
                break;
            case "halloween_sym_fcy01":
                arrayIndex = 12;
                break;
        }
        // Assigning a controller starts the animation, and Animators needs an entry at the chosen
        // index.
        m_animator.runtimeAnimatorController = Animators[arrayIndex];
        isPlaying = true;
    }

    public void StopAnimation()
    {
        if (!isPlaying)
        {
            return;
        }
        // Removing the controller stops the animator before the saved sprite is put back, so it
        // cannot overwrite the restore.
        m_animator.runtimeAnimatorController = null;
        m_Image.sprite = Temp_sprite;
        // Also clears the legacy Animation clip, although PlayAnimation never sets it.
        m_Animation.clip = null;

        Temp_sprite = null;

        isPlaying = false;
    }
}
