/*
 * A single reel cell. It shows a sprite, with a frame for the chosen symbol, and can switch to an
 * animated or static variant for play. It also runs a Spine start animation, and later an end
 * animation, that ElfSlotMachine triggers in timed rounds. SymbolStop undoes SymbolPlay.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Spine.Unity;
using Spine;

public class ElfSymbolChild : MonoBehaviour
{
    public Image m_Image;

    public Image m_Rectbase;

    public SkeletonGraphic Farm;

    public SkeletonGraphic Genius;

    public ElfSlotMachine slotMachine;

    public GameObject Shoe;

    public GameObject Beer;

    public GameObject Pipe;

    public GameObject Normal;

    public GameObject Scatter;

    public Image NormalImage;

    /// <summary>
    /// Grid position (reel * 3 + row) that ElfSlotMachine assigns to pooled copies.
    /// </summary>
    public int Index;

    public void setSymbol(Sprite sprite, bool isChoose = false)
    {
        m_Image.sprite = sprite;
        m_Rectbase.gameObject.SetActive(isChoose);
    }

    public void FarmPlay(float delayTime)
    {
        InvokeAction.InvokeCoroutine(this, () =>
        {
            // Resetting to the setup pose and clearing tracks makes "Start" begin from its first
            // frame each time; timeScale 2 plays it at double speed.
            Farm.gameObject.SetActive(true);
            Farm.Skeleton.SetToSetupPose();
            Farm.AnimationState.ClearTracks();
            TrackEntry trackEntry = Farm.AnimationState.SetAnimation(0, "Start", false);
            trackEntry.timeScale = 2f;
        }, delayTime);
    }

    public void FarmEnd(bool isQuick = false)
    {
        // The quick path hides at once. Otherwise "End" plays and hiding is scheduled with a 0.7
        // delay.
        if (isQuick)
        {
            Farm.gameObject.SetActive(false);
        }
        else
        {
            Farm.AnimationState.SetAnimation(0, "End", false);
            InvokeAction.InvokeCoroutine(this, () =>
            {
                Farm.gameObject.SetActive(false);
            }, 0.7f);
        }
    }

    public void SymbolPlay()
    {
        List<Sprite> symbol = new List<Sprite>(slotMachine.symbols);
        // The variant is chosen by the sprite's position in slotMachine.symbols. Indices 1 to 4
        // and 10 have dedicated objects. Any other index, including -1 for an unknown sprite,
        // copies the sprite onto the Normal image.
        int index = symbol.IndexOf(m_Image.sprite);
        m_Image.gameObject.SetActive(false);
        switch (index)
        {
            case 1:
                Genius.gameObject.SetActive(true);
                Genius.AnimationState.SetAnimation(0, "symbol", false);
                break;
            case 2:
                Shoe.SetActive(true);
                break;
            case 3:
                Beer.SetActive(true);
                break;
            case 4:
                Pipe.SetActive(true);
                break;
            case 10:
                Scatter.SetActive(true);
                break;
            default:
                NormalImage.sprite = m_Image.sprite;
                Normal.SetActive(true);
                break;
        }
    }

    public void SymbolStop()
    {
        m_Image.gameObject.SetActive(true);
        Shoe.SetActive(false);
        Beer.SetActive(false);
        Pipe.SetActive(false);
        Normal.SetActive(false);
        Genius.gameObject.SetActive(false);
        Scatter.SetActive(false);
    }
}
