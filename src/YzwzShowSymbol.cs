/*
 * Highlights one symbol position of a winning line. PlayAnimation moves the object to a target
 * position, shows or hides the symbol sprite, picks a frame sprite from the line number and can
 * start a coroutine that blinks the frame. StopAnimation resets the sprite, restores the positions
 * and ends the blink. PlayBonusSE grows and fades the symbol over one second, then restores scale,
 * alpha and position.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// element紅圖、symbol圖
/// </summary>
public class YzwzShowSymbol : MonoBehaviour {
    public YzwzSymbolBase symbol;
    public Image flashImage; //閃爍圖片(grid、thumbnail)
    public Sprite[] m_rectSprites;
    public CanvasGroup canvasGroup;
    private RectTransform m_RT;
    private Tweener m_tweener;
    private Coroutine m_flashCoroutine;
    public float fadeTime = .5f;
    private Vector3 m_originalPos = Vector3.zero;

    /// <summary>
    /// Fills any reference left empty in the inspector and records the starting local position;
    /// PlayAnimation needs m_RT from here, and ResetPos and the blink use m_originalPos.
    /// </summary>
    private void Start()
    {
        if (canvasGroup == null)
        {
            canvasGroup = gameObject.GetComponent<CanvasGroup>();
        }
        if (symbol == null)
        {
            symbol = gameObject.GetComponentInChildren<YzwzSymbolBase>();
            symbol.Init();
        }
        if (flashImage == null)
        {
            flashImage = gameObject.transform.Find("Rect").GetComponent<Image>();
        }
        flashImage.maskable = false;

        if (m_RT == null)
        {
            m_RT = gameObject.GetComponent<RectTransform>();
        }
        m_originalPos = gameObject.transform.localPosition;
    }

    public void PlayAnimation(int p_spriteIndex, bool p_onlyShowRect, bool isFlashRect, int p_lineIndex, Vector3 p_targetPos)
    {
        m_RT.localPosition = p_targetPos;

        if (!p_onlyShowRect)
        {
            symbol.gameObject.SetActive(true);
            symbol.SetSprite(p_spriteIndex - 1, 1, 13); //spawn的sprite要扣掉wild 13(^11
        }
        else
        {
            symbol.gameObject.SetActive(false);
        }

        symbol.currentSprite.PlaySpriteAnimation(-1, false);
        flashImage.enabled = true;
        int t_index = (p_lineIndex - 1) / 25;

        if (t_index < 0)
        {
            t_index = 0;
        }

        flashImage.sprite = m_rectSprites[t_index];

        if (!isFlashRect) return;
        m_flashCoroutine = StartCoroutine(FlashRect());
    }

    /// <summary>
    /// 閃爍
    /// </summary>
    IEnumerator FlashRect()
    {
        while (true)
        {
            // Swaps the frame between zero and this object's stored start position every 0.25
            // seconds, until StopAnimation stops the coroutine and ResetPos puts the frame back at
            // zero.
            if (flashImage.transform.localPosition == Vector3.zero)
            {   //閃爍隱藏
                flashImage.transform.localPosition = m_originalPos;
            }
            else
            {
                flashImage.transform.localPosition = Vector3.zero;
            }
            yield return new WaitForSeconds(.25f);
        }
    }

    public void StopAnimation()
    {
        if (symbol == null || symbol.currentSprite == null)
        {
            return;
        }
        symbol.currentSprite.ResetSelf();
        ResetPos();
        if (m_flashCoroutine != null)
        {
            StopCoroutine(m_flashCoroutine);
        }
    }

    public void PlayBonusSE(Vector3 p_targetPos)
    {
        gameObject.transform.localPosition = p_targetPos;
        flashImage.enabled = false;
        symbol.SetSprite(12, 1, 13);
        symbol.gameObject.transform.DOScale(1.5f, 1);
        // After the one-second fade, the position, scale and alpha are restored so the object can
        // be shown again.
        canvasGroup.DOFade(0, 1).OnComplete(() =>
        {
            ResetPos();
            symbol.gameObject.transform.localScale = Vector3.one;
            canvasGroup.alpha = 1;
        });
    }

    public void ResetPos()
    {
        gameObject.transform.localPosition = m_originalPos;
        flashImage.transform.localPosition = Vector3.zero;
    }
}
