/*
 * Overlay for one grid cell, placed over that cell's symbol through slotMachine.Symbol, where
 * index 0–14 maps to reel index / 3 and row index % 3. setSymbol chooses what to show by ID: ID 20
 * shows both wild objects, IDs up to 6 show god art from GodStructs, and any other ID copies the
 * cell image's sprite and hides that image. setSpecial shows only the special frame, and Reset
 * shows a hidden cell image again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WukongSymbol : MonoBehaviour
{

    public WukongSlotMachine slotMachine;
    public GameObject wild;
    public GameObject wild_Wild;
    public GameObject God_Symbol;
    public GameObject SpecialFrame;
    public GameObject Farm;
    public Image symbol;
    public Image God_BG;
    public Image God_Farm;
    public Image God_Light;
    public Image God_Image;
    public WukongGodSymbol[] GodStructs;
    [Serializable]
    public struct WukongGodSymbol
    {
        public Sprite God_BG;
        public Sprite God_Farm;
        public Sprite God_Image;
        public Sprite God_Light;
    }
    public Image Temp_Image;

    public void setSymbol(int symbolID, int symbolIndex)
    {
        symbol.gameObject.SetActive(false);
        wild.gameObject.SetActive(false);
        wild_Wild.gameObject.SetActive(false);
        God_Symbol.gameObject.SetActive(false);
        SpecialFrame.gameObject.SetActive(false);
        Farm.SetActive(true);

        var Parent = gameObject.transform.parent;
        // SetParent keeps the world position by default, so the overlay stays over the cell after
        // returning to its old parent; for example, index 7 targets reel 2, row 1.
        var target = slotMachine.Symbol[symbolIndex / 3][symbolIndex % 3].transform;
        gameObject.transform.SetParent(target);
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.SetParent(Parent);
        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, 0);

        if (symbolID == 20)
        {
            wild.SetActive(true);
            wild_Wild.SetActive(true);
        }
        else if (symbolID <= 6)
        {
            God_Symbol.SetActive(true);
            God_BG.sprite = GodStructs[symbolID - 1].God_BG;
            God_Farm.sprite = GodStructs[symbolID - 1].God_Farm;
            God_Light.sprite = GodStructs[symbolID - 1].God_Light;
            God_Image.sprite = GodStructs[symbolID - 1].God_Image;
        }
        else
        {
            symbol.gameObject.SetActive(true);
            // Temp_Image remembers the hidden cell image so that Reset can show it again.
            Temp_Image = target.GetComponentInChildren<Image>();
            symbol.sprite = Temp_Image.sprite;
            Temp_Image.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the special frame over the cell; isAllLine also decides whether the Farm object is
    /// visible.
    /// </summary>
    public void setSpecial(int symbolIndex, bool isAllLine)
    {
        symbol.gameObject.SetActive(false);
        wild_Wild.gameObject.SetActive(false);
        wild.gameObject.SetActive(false);
        God_Symbol.gameObject.SetActive(false);
        Farm.SetActive(isAllLine);
        SpecialFrame.SetActive(true);

        var Parent = gameObject.transform.parent;
        var target = slotMachine.Symbol[symbolIndex / 3][symbolIndex % 3].transform;
        gameObject.transform.SetParent(target);
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.SetParent(Parent);
    }

    /// <summary>
    /// Shows the last hidden cell image again; Temp_Image keeps its reference afterwards.
    /// </summary>
    public void Reset()
    {
        if (Temp_Image != null)
            Temp_Image.gameObject.SetActive(true);
    }
}
