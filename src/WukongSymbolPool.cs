/*
 * Pools WukongSymbol overlays and places at most one per grid index 0–14 for the current result.
 * Screen holds the symbol ID for each index. setSymbols and setSpecial take overlays from the pool
 * via nowUseCount, clone m_Symbol when none are free, and record each overlay in symbolDic so that
 * an index is filled only once until Reset. Indices in FreeGameWild_Screen are reserved with a
 * null entry and light the free-game wild's Farm in place of an overlay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WukongSymbolPool : MonoBehaviour
{
    public WukongSymbol m_Symbol;
    public List<int> Screen;
    public List<int> FreeGameWild_Screen;
    public WukongGameMain.FreeGameType freeGameType;
    public WukongGameMain gameMain;

    private List<WukongSymbol> symbolList = new List<WukongSymbol>();
    private Dictionary<int, WukongSymbol> symbolDic = new Dictionary<int, WukongSymbol>();
    /// <summary>
    /// Number of pooled overlays handed out since the last Reset; the overlays below this count are
    /// in use.
    /// </summary>
    private int nowUseCount = 0;


    /// <summary>
    /// 顯示Symbol
    /// </summary>
    public void setSymbols(List<int> screenidx, int count)
    {
        //7free wild轉圖,提前建立訊息
        if (FreeGameWild_Screen != null && FreeGameWild_Screen.Count != 0)
        {
            for (int i = 0; i < FreeGameWild_Screen.Count; i++)
            {
                if (!symbolDic.ContainsKey(FreeGameWild_Screen[i]))
                {
                    symbolDic.Add(FreeGameWild_Screen[i], null);
                }
            }
        }
        //輪帶顯示
        for (int i = 0; i < count; i++)
        {
            // Only the first count entries of screenidx are read, and each one is a grid index
            // into Screen.
            int symbolIndex = screenidx[i];
            if (!symbolDic.ContainsKey(symbolIndex))
            {
                WukongSymbol symbol = getSymbol();
                symbol.gameObject.SetActive(true);
                symbol.setSymbol(Screen[symbolIndex], symbolIndex);
                symbolDic.Add(symbolIndex, symbol);
            }
            else 
            {
                //7free bonus無輪帶符號顯示
                if (symbolDic[symbolIndex] == null)
                {
                    // A reserved index shows a free-game Farm: the single shared object for BODHI,
                    // or for ERLAN the wild at the same position in FreeGameWild_Screen, so the
                    // second reserved index lights wilds[1].
                    if (freeGameType == WukongGameMain.FreeGameType.BODHI)
                    {
                        gameMain.BODHI_WildFarm.SetActive(true);
                    }
                    else if (freeGameType == WukongGameMain.FreeGameType.ERLAN)
                    {
                        gameMain.Erlan.wilds[FreeGameWild_Screen.IndexOf(symbolIndex)].transform.Find("Farm").gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds a special-frame overlay for each index that has none; these overlays stay hidden unless
    /// isAllLine is true, until PlaySpecial reveals them.
    /// </summary>
    public void setSpecial(List<int> screenidx, bool isAllLine = false)
    {
        for (int i = 0; i < screenidx.Count; i++)
        {
            int symbolIndex = screenidx[i];
            if (!symbolDic.ContainsKey(symbolIndex))
            {
                WukongSymbol symbol = getSymbol();
                symbol.setSpecial(symbolIndex, isAllLine);
                symbolDic.Add(symbolIndex, symbol);

                symbol.gameObject.SetActive(isAllLine);

            }
        }
    }

    /// <summary>
    /// Coroutine that plays sound 230027 and reveals the placed overlays one reel at a time, using
    /// indices 3i, 3i+1 and 3i+2 for reel i with 0.5 s between reels, so all five reels take 2.5 s.
    /// </summary>
    public IEnumerator PlaySpecial()
    {
        AudioManager.instance.EffectSound_Play(230027, 0.8f, false, 0f);
        for (int i = 0; i < 5; i++)
        {
            if (symbolDic.ContainsKey(i * 3))
            {
                symbolDic[i * 3].gameObject.SetActive(true);
            }
            if (symbolDic.ContainsKey(1 + i * 3))
            {
                symbolDic[1 + i * 3].gameObject.SetActive(true);
            }
            if (symbolDic.ContainsKey(2 + i * 3))
            {
                symbolDic[2 + i * 3].gameObject.SetActive(true);
            }
            yield return new WaitForSeconds(0.5f);
        }
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Must run before the next result: it rewinds the counter so pooled overlays are reused from
    /// the start, shows the cell images that overlays hid, and hides the BODHI Farm.
    /// </summary>
    public void Reset()
    {
        nowUseCount = 0;

        symbolDic.Clear();

        for (int i = 0; i < symbolList.Count; i++)
        {
            symbolList[i].Reset();
            symbolList[i].gameObject.SetActive(false);
        }
        gameMain.BODHI_WildFarm.SetActive(false);
    }

    /// <summary>
    /// Returns the next unused pooled overlay and grows the pool by one when all are in use; the
    /// pool never shrinks.
    /// </summary>
    private WukongSymbol getSymbol()
    {
        WukongSymbol symbol = null;
        if (symbolList == null)
        {
            symbolList = new List<WukongSymbol>();
        }

        if (nowUseCount >= symbolList.Count)
        {
            creatSymbol();
        }
        symbol = symbolList[nowUseCount];
        nowUseCount++;


        return symbol;

    }
    /// <summary>
    /// Clones the template under this object with zero position and unit scale, and keeps it
    /// inactive until it is handed out.
    /// </summary>
    private void creatSymbol()
    {
        GameObject go = GameObject.Instantiate(m_Symbol.gameObject);
        go.transform.SetParent(this.gameObject.transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.SetActive(false);
        WukongSymbol symbol = go.GetComponent<WukongSymbol>();
        symbolList.Add(symbol);

    }
}
