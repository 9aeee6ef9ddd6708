/*
 * Drives the reels of the slot machine. GetShow resets per-reel progress, and the returned
 * per-reel getter walks the ordered curve-show stages, giving each reel the first curve its
 * current stage still supplies. SetSymbol and GetSymbol convert between symbol ids and sprites
 * through symbolDic. SymbolRandom fills passing positions with random sprites from cached per-reel
 * lists. Once a reel stops, its visible images are moved onto normal, WILD or scatter layers by
 * id. Switching ids 1 to 3 between their normal and wild sprites rewrites symbolDic and clears the
 * random caches, so later spins and lookups use the new sprites.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 這隻腳本目的主要
/// 後台只需要告訴我這隻要停的symbol是甚麼，spawner只會吐我我要的symbol，並照著curve轉動
/// 轉動結束後這隻腳本確定好這輪要給前台的symbol是甚麼，並把這輪的結果回傳給後台
/// </summary>
public class XmasSlotMachine : CurveSlotShow
{
    /// <summary>
    /// Stages tried in array order for every reel; a stage that returns a null curve for a reel is
    /// skipped for that reel until the next GetShow.
    /// </summary>
    [SerializeField]
    CurveShowState[] curveShows;
    [SerializeField] XmasGameMain gameMain;

    /// <summary>
    /// Time of the last GetShow call; DeltaTime gives each stage the seconds elapsed since then.
    /// </summary>
    float startTime;
    float DeltaTime() => Time.time - startTime;

    /// <summary>
    /// Stopped symbols are reparented to these layers by ChangeSymbolToLayer; normal, WILD and
    /// scatter each have their own parent.
    /// </summary>
    [Header("Symbol圖層列表"), SerializeField] Transform normalLayerTrans;
    [SerializeField] Transform wildLayerTrans;
    [SerializeField] Transform scatterLayerTrans;
    [SerializeField] Transform effectLayerTrans;
    /// <summary>
    /// Built lazily by the Symbol property, one entry per slot of slotMachine.
    /// </summary>
    ChildList<RectTransform>[] m_symble;
    public CurveSlotMachineComponent slotMachine;
    /// <summary>
    /// Current id-to-sprite table used by SetSymbol, GetSymbol and the random lists. Keys 1 to 3
    /// point either to their normal or to their wild sprite, depending on the last switch.
    /// </summary>
    [SerializeField] Dictionary<int, Sprite> symbolDic = new Dictionary<int, Sprite>();

    /// <summary>
    /// Root of each reel, indexed 0 to 4; the layer and wild-swap methods take their images from
    /// here.
    /// </summary>
    [SerializeField] List<Transform> slotsList = new List<Transform>();
    [SerializeField] List<Monster_Symbol> symbolsList = new List<Monster_Symbol>();
    /// <summary>
    /// Fixed source sprites: normal ones under keys 1 to 3, and wild ones under keys 22 to 24 (plus
    /// whatever the enum casts in ChangeNormalSymbolToWILD use).
    /// </summary>
    [SerializeField] Dictionary<int, Sprite> normalSymbolDic = new Dictionary<int, Sprite>();
    [SerializeField] Dictionary<int, Sprite> wildSymbolDic = new Dictionary<int, Sprite>();
    Dictionary<int, ChildList<Image>> symbols = new Dictionary<int, ChildList<Image>>();
    /// <summary>
    /// Per-reel index into curveShows, showing which stage that reel has reached in the current
    /// show.
    /// </summary>
    Dictionary<int, int> slotsStates = new Dictionary<int, int>();
    /// <summary>
    /// Visible images of each reel as last collected by ChangeSymbolLayer or
    /// ChangeNormalSymbolToWILD; ChangeWILDSymbolTONormal works on these cached lists.
    /// </summary>
    List<Image> _wheel1 = new List<Image>();
    List<Image> _wheel2 = new List<Image>();
    List<Image> _wheel3 = new List<Image>();
    List<Image> _wheel4 = new List<Image>();
    List<Image> _wheel5 = new List<Image>();
    
    public bool isElf_WILD, isElk_WILD, isSnowman_WILD;//是否已變成WILD
    /// <summary>
    /// Per-reel copy of allRandomList, made the first time a reel asks for a random symbol and
    /// dropped whenever symbolDic changes.
    /// </summary>
    private Dictionary<int, List<Sprite>> temp_SymbolDic = new Dictionary<int, List<Sprite>>();

    /// <summary>
    /// Must be called at the start of each spin: it stamps the start time, re-initialises every
    /// stage and forgets all per-reel progress, so every reel starts again at stage 0.
    /// </summary>
    public override CurveSlotShowGetter GetShow()
    {
        startTime = Time.time;

        for (int i = 0; i < curveShows.Length; i++)
        {
            curveShows[i].Init();
        }

        slotsStates.Clear();
        return GetShow;
    }

    /// <summary>
    /// The loop advances the reel's stage until one yields a curve. For example, if stage 0 returns
    /// null and stage 1 returns a curve, the reel is left at 1 and stage 0 is not asked again this
    /// spin. Once all stages are exhausted, it returns null with a null setter.
    /// </summary>
    private AnimationCurve GetShow(int slotIndex, out Action<Transform> symbolSetter)
    {
        //初始化
        if (!slotsStates.ContainsKey(slotIndex))
        {
            slotsStates[slotIndex] = 0;
        }
        //這裡依次檢查每一個CurveState(權重比例的轉動)以及初始停止轉動的空白symbol，
        //若是CurveState檢查完畢，就會去執行空白symbol的停止轉動
        while (slotsStates[slotIndex] < curveShows.Length)
        {
            var curve = curveShows[slotsStates[slotIndex]].GetCurve(slotIndex, DeltaTime(), out symbolSetter);
            if (curve == null)
            {
                slotsStates[slotIndex]++;
            }
            else
            {
                return curve;
            }
        }

        symbolSetter = null;
        return null;
    }

    /// <summary>
    /// Holds the list index last drawn, not a symbol id, and is shared by all reels; consecutive
    /// draws on any reels therefore avoid the same index.
    /// </summary>
    int _previousSymbolID;//上一個symbol id
    List<Sprite> allRandomList;//一般隨機變數集合
    List<Sprite> oneOrFiveRandomList;//一輪跟五輪的隨機變數集合(不會有scatter與WIHD)
    public void SymbolRandom(Transform t, int slotindex)
    {
        // Both lists are built only when null, so they reflect symbolDic as it was at build time;
        // the wild switch and reset methods null them to force a rebuild.
        allRandomList = allRandomList ?? symbolDic.Values.Where(symbol => symbol != null && symbol != symbolDic[0]).ToList();//初始化全部symbol放置的地方,以及把0號symbol剃除
        oneOrFiveRandomList = oneOrFiveRandomList ?? symbolDic.Values.Where(symbol => symbol != null && symbol != symbolDic[0] && symbol != symbolDic[20] && symbol != symbolDic[21]).ToList();//初始化一輪和五輪時的symbol放置的地方，剔除0號、WILD(20)、Scatter(21)symbol

        var rand = 0;
        if (!temp_SymbolDic.ContainsKey(slotindex))
        {
            temp_SymbolDic.Add(slotindex, new List<Sprite>(allRandomList));
        }
        rand = CheckSpriteRandom(t, slotindex);//獲取隨機數
        // An index of 1 is accepted even if it repeats the previous draw; any other repeat is
        // redrawn.
        if (rand != 1)
        {
            while (rand == _previousSymbolID)
            {
                //容錯機制，當隨機到一樣id的symbol，會一直刷新rand，直到不為同樣的symbol id
                rand = CheckSpriteRandom(t, slotindex);
            }
        }
        _previousSymbolID = rand;
        var image = t.GetComponentInChildren<Image>();
        // The index selects from this reel's own copy of the list, not from the list whose count
        // bounded the draw.
        var spirte = temp_SymbolDic[slotindex][rand];
        image.sprite = spirte;
        image.SetNativeSize();
    }

    /// <summary>
    /// Sets a reel position to the sprite of the given id and sizes it natively. A scatter (id 21)
    /// placed while not setting up the start state also plays the scatter shake animation on that
    /// transform.
    /// </summary>
    public override void SetSymbol(Transform symbolTransform, int symbolID, bool isSetStart)
    {
        var image = symbolTransform.GetComponentInChildren<Image>();

        if (image == null)
        {
            Debuger.LogError("SetSymbol get Image is null");
        }
        var spirte = symbolDic[symbolID];
        image.sprite = spirte;
        image.SetNativeSize();

        if (symbolID == 21 && !isSetStart)
        {
            gameMain.scatterAnim.PlayAnimationForStopWheel(symbolTransform, Xmas_Scatter_Status.Shake);
        }         
    }

    /// <summary>
    /// Reverse lookup by sprite reference: returns the first key in enumeration order whose sprite
    /// matches, or 0 when none does. After the elf wild switch, an image showing the wild elf
    /// sprite therefore reports id 1.
    /// </summary>
    public override int GetSymbol(Transform transform)
    {
        var sprite = transform.GetComponentInChildren<Image>().sprite;
        if (symbolDic.ContainsValue(sprite))
        {
            foreach (var key in symbolDic.Keys)
            {
                if (sprite == symbolDic[key])
                {
                    return key;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// 判斷隨機變數的symbol
    /// 目前是只有第一輪跟最後一輪才會停scatter，故讓第一輪與最後一輪隨機不到scatter
    /// 若是wheel已經有scatter了，就把scatter、wild排除
    /// </summary>
    /// <returns>image隨機值</returns>
    private int CheckSpriteRandom(Transform p_symbolTransform, int p_slotIndex)
    {
        var rand = 0;
        var isScatterORWild = false;
        //判斷如果第一輪與最後一輪，不讓隨機到scatter、wild_20
        if (p_slotIndex == 0 || p_slotIndex == 4)
        {
            rand = UnityEngine.Random.Range(0, oneOrFiveRandomList.Count);
            return rand;
        }

        //檢查是否有scatter或WILD
        isScatterORWild = ChecckNowWheelHaveScatterOrWILD(p_symbolTransform, p_slotIndex);
        if (isScatterORWild)
        {
            //有，就縮減隨機到scatter、WILD的機率              
            rand = UnityEngine.Random.Range(0, oneOrFiveRandomList.Count);
        }
        else
        {
            rand = UnityEngine.Random.Range(0, allRandomList.Count);
        }

        return rand;
    }

    /// <summary>
    /// 檢查輪帶是否有scatter/WILD
    /// </summary>
    /// <param name="p_symbolTransform">檢查的symbolTransform父物件</param>
    /// <param name="p_slotIndex">檢查轉輪的index</param>
    /// <returns>有(True)/沒有(False)</returns>
    private bool ChecckNowWheelHaveScatterOrWILD(Transform p_symbolTransform, int p_slotIndex)
    {
        // Collects the parent and every descendant; objects named "Scatter(Clone)" are skipped,
        // and every other one is looked up by sprite.
        var _temp = p_symbolTransform.parent.GetComponentsInChildren<Transform>();
        var _isImage = new List<int>();
        for (int i = 0; i < _temp.Length; i++)
        {
            if (_temp[i].name == "Scatter(Clone)")
            {
                continue;
            }
            _isImage.Add(GetSymbol(_temp[i]));
        }
        var _image = 0;
        for (int i = 0; i < _isImage.Count; i++)
        {
            if (_isImage[i] == 21 || _isImage[i] == 20)
            {
                _image++;
            }
        }

        if (_image > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 停止轉輪後改變symbol的trans
    /// 由轉輪的scrtipt call
    /// </summary>
    public void OnEndChangeSymbolLayer(Transform p_symbolTransform, int p_slotIndex)
    {      
        this.ChangeSymbolLayer(p_slotIndex);
        gameMain.scatterAnim.SetDynamicObjToLayerForStopWheel(p_slotIndex);//聖誕樹DY切換回主層
    }

    /// <summary>
    /// Reels 0 and 4 take their first 3 images and reels 1 to 3 their first 4, in hierarchy order.
    /// Each image goes to the scatter layer for id 21, the WILD layer for id 20 and the normal
    /// layer otherwise; other slot indices do nothing.
    /// </summary>
    private void ChangeSymbolLayer(int p_slotIndex)
    {
        switch (p_slotIndex)
        {
            case 0://原本扣掉destory symbol應該為3個 + 最 
                _wheel1 = slotsList[(int)p_slotIndex].GetComponentsInChildren<Image>().Take(3).ToList();
                for (int i = 0; i < _wheel1.Count; i++)
                {
                    if (GetSymbol(_wheel1[i].transform) == 21)
                    {
                        this.ChangeSymbolToLayer(_wheel1[i], XmasSymbolLayer.ScatterLayer);
                    }
                    else if (GetSymbol(_wheel1[i].transform) == 20)
                    {
                        this.ChangeSymbolToLayer(_wheel1[i], XmasSymbolLayer.WILDLayer);
                    }
                    else
                    {
                        this.ChangeSymbolToLayer(_wheel1[i], XmasSymbolLayer.NormalLayer);
                    }
                } 
                break;

            case 1://原本扣掉destory symbol應該為4個
                _wheel2 = slotsList[(int)p_slotIndex].GetComponentsInChildren<Image>().Take(4).ToList();
                for (int i = 0; i < _wheel2.Count; i++)
                {
                    if (GetSymbol(_wheel2[i].transform) == 21)
                    {
                        this.ChangeSymbolToLayer(_wheel2[i], XmasSymbolLayer.ScatterLayer);
                    }
                    else if (GetSymbol(_wheel2[i].transform) == 20)
                    {
                        this.ChangeSymbolToLayer(_wheel2[i], XmasSymbolLayer.WILDLayer);
                    }
                    else
                    {
                        this.ChangeSymbolToLayer(_wheel2[i], XmasSymbolLayer.NormalLayer);
                    }
                }                                  
                break;

            case 2:
                _wheel3 = slotsList[(int)p_slotIndex].GetComponentsInChildren<Image>().Take(4).ToList();
                for (int i = 0; i < _wheel3.Count; i++)
                {
                    if (GetSymbol(_wheel3[i].transform) == 21)
                    {
                        this.ChangeSymbolToLayer(_wheel3[i], XmasSymbolLayer.ScatterLayer);
                    }
                    else if (GetSymbol(_wheel3[i].transform) == 20)
                    {
                        this.ChangeSymbolToLayer(_wheel3[i], XmasSymbolLayer.WILDLayer);
                    }
                    else
                    {
                        this.ChangeSymbolToLayer(_wheel3[i], XmasSymbolLayer.NormalLayer);
                    }
                }
                break;

            case 3:
                _wheel4 = slotsList[(int)p_slotIndex].GetComponentsInChildren<Image>().Take(4).ToList();
                for(int i = 0; i < _wheel4.Count; i++)
                {
                    if (GetSymbol(_wheel4[i].transform) == 21)
                    {
                        this.ChangeSymbolToLayer(_wheel4[i], XmasSymbolLayer.ScatterLayer);
                    }
                    else if (GetSymbol(_wheel4[i].transform) == 20)
                    {
                        this.ChangeSymbolToLayer(_wheel4[i], XmasSymbolLayer.WILDLayer);
                    }
                    else
                    {
                        this.ChangeSymbolToLayer(_wheel4[i], XmasSymbolLayer.NormalLayer);
                    }
                }                
                break;

            case 4:
                _wheel5 = slotsList[(int)p_slotIndex].GetComponentsInChildren<Image>().Take(3).ToList();//原本扣掉destory symbol應該為3個 + 最
                for (int i = 0; i < _wheel5.Count; i++)
                {
                    if (GetSymbol(_wheel5[i].transform) == 21)
                    {
                        this.ChangeSymbolToLayer(_wheel5[i], XmasSymbolLayer.ScatterLayer);
                    }
                    else if (GetSymbol(_wheel5[i].transform) == 20)
                    {
                        this.ChangeSymbolToLayer(_wheel5[i], XmasSymbolLayer.WILDLayer);
                    }
                    else
                    {
                        this.ChangeSymbolToLayer(_wheel5[i], XmasSymbolLayer.NormalLayer);
                    }
                }               
                break;
                
            default:
                break;
        }                    
    }

    /// <summary>
    /// worldPositionStays is true, so each symbol keeps its on-screen position while changing
    /// parent.
    /// </summary>
    private void ChangeSymbolToLayer(Image p_symbol, XmasSymbolLayer p_layer)
    {
        switch(p_layer)
        {
            case XmasSymbolLayer.NormalLayer:
                p_symbol.transform.SetParent(normalLayerTrans, true);
                break;

            case XmasSymbolLayer.WILDLayer:
                p_symbol.transform.SetParent(wildLayerTrans, true);
                break;

            case XmasSymbolLayer.ScatterLayer:
                p_symbol.transform.SetParent(scatterLayerTrans, true);
                break;
        }
    }

    /// <summary>
    /// 開始時把聖誕樹Wild切換回原本的Layer
    /// </summary>
    public void OnStartResetSymbolLayer()
    {
        for (int i = 0; i < symbolsList.Count; i++)
        {
            symbolsList[i].Reset();
        }
    }

    /// <summary>
    /// Built once on first access from slotMachine's slots, one entry per slot, and then reused.
    /// XmasAnim_AddEnergyLight indexes it as [reel][row].
    /// </summary>
    public ChildList<RectTransform>[] Symbol
    {
        get
        {
            if (m_symble == null)
            {
                m_symble = new ChildList<RectTransform>[slotMachine.slotMachine.slots.Length];
                for (var i = 0; i < m_symble.Length; ++i)
                {
                    m_symble[i] = new ChildList<RectTransform>(slotMachine.slotMachine.slots[i].rectTransform);
                }
            }
            return m_symble;
        }
    }

    /// <summary>
    /// 改變NormalSymbol => WildSymbol
    /// </summary>
    public void ChangeNormalSymbolToWILD(int p_wheelIndex, int p_symbolIndex, XmasWILDSymbolID p_wildId)
    {
        _wheel1 = slotsList[0].GetComponentsInChildren<Image>().Take(3).ToList();
        _wheel2 = slotsList[1].GetComponentsInChildren<Image>().Take(4).ToList();
        _wheel3 = slotsList[2].GetComponentsInChildren<Image>().Take(4).ToList();
        _wheel4 = slotsList[3].GetComponentsInChildren<Image>().Take(4).ToList();
        _wheel5 = slotsList[4].GetComponentsInChildren<Image>().Take(3).ToList();

        switch (p_wheelIndex)
        {
            case 0:
                this._wheel1[p_symbolIndex].sprite = wildSymbolDic[(int)p_wildId];//改為WILDSymbol
                break;

            case 1:
                this._wheel2[p_symbolIndex].sprite = wildSymbolDic[(int)p_wildId];//改為WILDSymbol
                break;

            case 2:
                this._wheel3[p_symbolIndex].sprite = wildSymbolDic[(int)p_wildId];//改為WILDSymbol
                break;

            case 3:
                this._wheel4[p_symbolIndex].sprite = wildSymbolDic[(int)p_wildId];//改為WILDSymbol
                break;

            case 4:
                this._wheel5[p_symbolIndex].sprite = wildSymbolDic[(int)p_wildId];//改為WILDSymbol
                break;
        }        
    }

    /// <summary>
    /// 改變WHileSymbol => NormalSymbol
    /// </summary>
    public void ChangeWILDSymbolTONormal()
    {
        // Matches by sprite name, not by reference, and maps wild 22, 23 and 24 back to normal 1,
        // 2 and 3. It only sees the images cached by the last layer change or wild change.
        foreach (Image img in _wheel1)
        {
            if (img.sprite.name == wildSymbolDic[22].name)//改為NormalSymbol
            {
                img.sprite = normalSymbolDic[1];
            }
            if (img.sprite.name == wildSymbolDic[23].name)//改為NormalSymbol
            {
                img.sprite = normalSymbolDic[2];
            }
            if (img.sprite.name == wildSymbolDic[24].name)//改為NormalSymbol
            {
                img.sprite = normalSymbolDic[3];
            }
        }

        foreach(Image img in _wheel2)
        {
            if (img.sprite.name == wildSymbolDic[22].name)//改為NormalSymbol
            {
                img.sprite = normalSymbolDic[1];
            }
            if (img.sprite.name == wildSymbolDic[23].name)//改為NormalSymbol
            {
                img.sprite = normalSymbolDic[2];
            }
            if (img.sprite.name == wildSymbolDic[24].name)//改為NormalSymbol
            {
                img.sprite = normalSymbolDic[3];
            }
        }

        foreach (Image img in _wheel3)
        {
            if (img.sprite.name == wildSymbolDic[22].name)//改為NormalSymbol
            {
                img.sprite = normalSymbolDic[1];
            }
            if (img.sprite.name == wildSymbolDic[23].name)//改為NormalSymbol
            {
                img.sprite = normalSymbolDic[2];
            }
            if (img.sprite.name == wildSymbolDic[24].name)//改為NormalSymbol
            {
                img.sprite = normalSymbolDic[3];
            }
        }

        foreach (Image img in _wheel4)
        {
            if (img.sprite.name == wildSymbolDic[22].name)//改為NormalSymbol
            {
                img.sprite = normalSymbolDic[1];
            }
            if (img.sprite.name == wildSymbolDic[23].name)//改為NormalSymbol
            {
                img.sprite = normalSymbolDic[2];
            }
            if (img.sprite.name == wildSymbolDic[24].name)//改為NormalSymbol
            {
                img.sprite = normalSymbolDic[3];
            }
        }

        foreach (Image img in _wheel5)
        {
            if (img.sprite.name == wildSymbolDic[22].name)//改為NormalSymbol
            {
                img.sprite = normalSymbolDic[1];
            }
            if (img.sprite.name == wildSymbolDic[23].name)//改為NormalSymbol
            {
                img.sprite = normalSymbolDic[2];
            }
            if (img.sprite.name == wildSymbolDic[24].name)//改為NormalSymbol
            {
                img.sprite = normalSymbolDic[3];
            }
        }
    }

    /// <summary>
    /// Clearing the per-reel copies and both random lists before changing symbolDic makes the next
    /// SymbolRandom rebuild them with the wild sprite in place. The flag records which character
    /// has turned wild.
    /// </summary>
    public void ChangeNormalSymbolToWILD_ForWheelDic(XmasWILDSymbolID p_wildId)
    {
        temp_SymbolDic.Clear();
        allRandomList = null;
        oneOrFiveRandomList = null;
        switch (p_wildId)
        {
            case XmasWILDSymbolID.Elf:
                isElf_WILD = true;
                symbolDic[1] = wildSymbolDic[22];
                break;
            
            case XmasWILDSymbolID.Elk:
                isElk_WILD = true;
                symbolDic[2] = wildSymbolDic[23];
                break;

            case XmasWILDSymbolID.SnowMan:
                isSnowman_WILD = true;
                symbolDic[3] = wildSymbolDic[24];
                break;
        }
    }

    /// <summary>
    /// Swaps all three characters to wild in symbolDic but leaves the flags and the cached random
    /// lists as they are.
    /// </summary>
    public void TTEST()
    {
        symbolDic[1] = wildSymbolDic[22];
        symbolDic[2] = wildSymbolDic[23];
        symbolDic[3] = wildSymbolDic[24];
    }

    /// <summary>
    /// Undoes every wild switch: drops the random caches, points keys 1 to 3 back at their normal
    /// sprites and clears all three wild flags.
    /// </summary>
    public void ResetWildSymbolToNormal()
    {
        temp_SymbolDic.Clear();
        allRandomList = null;
        oneOrFiveRandomList = null;
        symbolDic[1] = normalSymbolDic[1];
        symbolDic[2] = normalSymbolDic[2];
        symbolDic[3] = normalSymbolDic[3];
        isElf_WILD = false;
        isElk_WILD = false;
        isSnowman_WILD = false;
    }
}
