/*
 * Plays a jackpot sequence as one coroutine chain. ShowJP mutes the music and closes the slots one
 * by one in a fixed order. It fades in a coloured jackpot banner and adds the score, then opens
 * the jackpot win popup. Finally it shrinks the banner, reopens all slots, restores the Halloween
 * music and hides itself. isCloseAllSlot passes state between ShowJP and the slot-closing loop.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Halloween_JPAnimation : MonoBehaviour
{
    public Sprite[] JP_Sprites;
    public Image m_Image;
    public GameObject[] Effects;
    public GameObject[] Slots;
    public MeshRenderer[] MeshRenderers;
    public SlotMenu slotMenu;

    bool isCloseAllSlot;

    /// <summary>
    /// Read as a row-major 3x3 grid, this visits the outer ring clockwise from 0 and ends at the
    /// centre 4; Slots must have no more than nine entries, since each index i is looked up here.
    /// </summary>
    int[] closeClotOrder = { 0, 1, 2, 5, 8, 7, 6, 3, 4 };
    public IEnumerator ShowJP(string _type, int score)
    {
        // Reset so ShowJPAnimation's loop closes the slots again on every jackpot.
        isCloseAllSlot = false;
        gameObject.SetActive(true);
        AudioManager.instance.BGM_Change(BGM.None, 0.8f, true);
        //先顯示結果再關
        yield return ShowJPAnimation(_type);

        // The score is added before the popup appears, unlike the full-board effect, which assigns
        // it.
        slotMenu.Score += score;
        yield return new WaitForSeconds(1.5f);
        yield return StartJPWin(score);
        yield return HideJpAnimation();
        AudioManager.instance.BGM_Change(BGM.BGM_Halloween, 0.8f, true);
        gameObject.SetActive(false);
    }

    public IEnumerator ShowJPAnimation(string _type)
    {
        Color _color = Color.white;
        EffectSound effectType = EffectSound.None;
        int arrayIndex = 0;
        // The type string picks a tint, a banner sprite index and a sound; any other string leaves
        // white, sprite 0 and EffectSound.None.
        switch (_type)
        {
            case "12":
                _color = new Color(1, 0.06666667f, 0.06666667f, 0.5f);
                arrayIndex = 1;
                effectType = EffectSound.Play_event_JPRed;
                break;
            case "6":
                _color = new Color(0.7058824f, 0.32941177f, 0.1254902f, 0.5f);
                arrayIndex = 0;
                effectType = EffectSound.Play_event_JPOrange;
                break;
            case "9":
                _color = new Color(0f, 0.91764706f, 1f, 0.5f);
                arrayIndex = 2;
                effectType = EffectSound.Play_event_JPBlue;
                break;
            case "3":
                _color = new Color(0.039215688f, 0.44313726f, 0.1254902f, 0.5f);
                arrayIndex = 3;
                effectType = EffectSound.Play_event_JPGreen;
                break;
        }
        AudioManager.instance.EffectSound_Play(effectType, false, 0, 0.8f);
        // CloseSlot sets the flag only after its last slot, so this loop runs it once to
        // completion.
        while (!isCloseAllSlot)
        {
            yield return CloseSlot();
        }

        // Restores full scale, because CloseJPTV shrank the banner to zero at the end of the last
        // jackpot.
        m_Image.transform.localScale = new Vector3(1, 1, 1);
        MeshRenderers[0].materials[0].SetColor("_TintColor", _color);
        MeshRenderers[1].materials[0].SetColor("_TintColor", _color);

        m_Image.sprite = JP_Sprites[arrayIndex];
        m_Image.SetNativeSize();
        // The banner starts fully transparent and fades in over one second; the matching effect
        // and the shared Effects[4] turn on only when the fade completes.
        m_Image.color = new Color(1, 1, 1, 0);
        m_Image.DOColor(new Color(1, 1, 1, 1), 1).OnComplete(() =>
        {
            Effects[arrayIndex].SetActive(true);
            Effects[4].SetActive(true);
        });
        // Matches the fade length, so ShowJP continues at about the time the effects appear.
        yield return new WaitForSeconds(1);
    }

    IEnumerator CloseSlot()
    {
        for (int i = 0; i < Slots.Length; i++)
        {
            Slots[closeClotOrder[i]].SetActive(false);
            yield return new WaitForSeconds(0.1f);
        }
        isCloseAllSlot = true;
    }

    public IEnumerator HideJpAnimation()
    {
        yield return CloseJPTV();
        for (int i = 0; i < Slots.Length; i++)
        {
            Slots[i].SetActive(true);
        }
        yield return null;
    }

    IEnumerator CloseJPTV()
    {

        for (int i = 0; i < Effects.Length; i++)
        {
            Effects[i].SetActive(false);
        }
        // The tween takes 0.5 s, but the wait is a full second so the shrink ends before the slots
        // reopen.
        m_Image.transform.DOScale(new Vector3(0, 0, 0), 0.5f);
        yield return new WaitForSeconds(1);
    }

    IEnumerator StartJPWin(int score)
    {
        var jpwin = JPWinUI.ShowWin(WinType.Jackpot, score, null);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_JP, false, 0, 0.8f);
        // Checks once per second until the popup stops updating, then holds it five more seconds
        // and hides it only if it is still showing.
        while (jpwin.IsUpdating)
        {
            yield return new WaitForSeconds(1);
        }
        yield return new WaitForSeconds(5);
        if (!jpwin.IsHide())
        {
            jpwin.hideUI();
        }
    }
}
