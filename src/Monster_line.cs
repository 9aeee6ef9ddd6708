/*
 * Draws win lines and win effects over a reel grid and drives the reel symbols during spins. Grid
 * indexes 0–14 run column by column: index 7 gives orderX 2 and orderY 1, so column 2, row 1.
 * MonsterLine pools LineRenderer lines, light objects and symbol animations, handing them out by
 * counters until ClearLineRenderers rewinds them. MonsterSlotMachine gives each reel its curve
 * from a chain of CurveShowState entries, shows random sprites while spinning and final sprites on
 * stop. It also tracks symbols 20 and 21 per column, lifting their images under TempImage and
 * restoring them in ScatterWildClear.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static SlotMachine;
using static CurveSlotMachine;
using System.Linq;
using Monster;
using DG.Tweening;

public class MonsterLine : LinesController
{
    public CurveSlotMachineComponent slotMachine;
    public LineRenderer m_LineRenderer;
    public Transform Start, End;
    /// <summary>
    /// Built on first access and kept afterwards, so the reel count is read only once.
    /// </summary>
    private ChildList<RectTransform>[] m_symble;
    public ChildList<RectTransform>[] Symbol
    {
        get
        {
            if (m_symble == null)
            {
                m_symble = new ChildList<RectTransform>[slotMachine.slotMachine.slots.Length];
                for (int x = 0; x < m_symble.Length; x++)
                {
                    // Each reel's rectTransform is wrapped so that Symbol[column][row] reaches a
                    // symbol rect.
                    m_symble[x] = new ChildList<RectTransform>(slotMachine.slotMachine.slots[x].rectTransform);
                }
            }
            return m_symble;
        }
    }
    /// <summary>
    /// Line drawing calls this with false before moving symbols out of their reels and with true
    /// after, so the grid layout does not rearrange the siblings in between.
    /// </summary>
    private void SetSlotsGroupEnable(bool enable)
    {
        var c = slotMachine.slotMachine.slots.Select(g => g.gridLayoutGroup);
        foreach (var x in c)
        {
            x.enabled = enable;
        }
    }
    /// <summary>
    /// Maps a grid index to its column (orderX) and row (orderY); indexes must stay in 0–14.
    /// </summary>
    int[] orderX = { 0, 0, 0, 1, 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4 };
    int[] orderY = { 0, 1, 2, 0, 1, 2, 0, 1, 2, 0, 1, 2, 0, 1, 2 };
    public UIMeshLine AddLine(List<int> symbolsIndex, int length)
    {
        SetSlotsGroupEnable(false);
        LinesController.Line l = new LinesController.Line();
        List<LinePoint> points = new List<LinePoint>();
        foreach (int x in symbolsIndex)
        {
            // Uses the parent of the symbol rect, not the symbol itself, as the point source.
            RectTransform rect = Symbol[orderX[x]][orderY[x]].transform.parent.GetComponent<RectTransform>();

            Transform parent = rect.transform.parent;
            int siblingIndex = rect.transform.GetSiblingIndex();
            // Moving the rect under this transform makes its localPosition usable as a line point
            // here; it goes back to its old parent and sibling slot at the end of the step.
            rect.transform.SetParent(transform);
            if (orderX[x] == 0)
            {
                // A first-column symbol adds an extra point half the rect width to its left, so
                // the line starts at the reel's edge.
                points.Add(new LinePoint(new Vector2(rect.gameObject.transform.localPosition.x - rect.sizeDelta.x / 2f, rect.gameObject.transform.localPosition.y)));
            }
            points.Add(new LinePoint(rect.gameObject.transform.localPosition));
            if (orderX[x] == slotMachine.slotMachine.slots.Length - 1)
            {
                // A last-column symbol likewise adds a point half a width to the right.
                points.Add(new LinePoint(new Vector2(rect.gameObject.transform.localPosition.x + rect.sizeDelta.x / 2f, rect.gameObject.transform.localPosition.y)));
            }
            rect.transform.SetParent(parent);
            rect.transform.SetSiblingIndex(siblingIndex);
        }
        SetSlotsGroupEnable(true);
        l.points = points.ToArray();
        UIMeshLine uimeshline = AddLine(l);
        uimeshline.m_width = 5;
        uimeshline.fillLineJoint = true;
        uimeshline.fillDivideAngle = 1f;
        uimeshline.fillRatio = .5f;
        // Moving to the last sibling draws the line over the other children.
        uimeshline.transform.SetAsLastSibling();
        return uimeshline;

    }
    private List<Monster_LineRenderPoint> LineList = new List<Monster_LineRenderPoint>();
    private int nowLineNum;
    public GameObject WinSymbolLight;
    
    public GameObject Light;
    public GameObject SymbolObj;

    public bool IsLineShow = false;
    public List<int> screen;
    /// <summary>
    /// Draws one win line with a pooled LineRenderer. It marks the first length symbols with a
    /// light and, for most symbol ids, a symbol animation. Lights and animations are keyed by grid
    /// index, so a symbol shared by several lines gets only one of each.
    /// </summary>
    public void AddLineRenderer(List<int> symbolsIndex, int length, bool isPlayAnim = true, bool isLineLoop = false)
    {
        Monster_LineRenderPoint l = null;
        // nowLineNum is the next unused pooled line; a new copy of m_LineRenderer is made only
        // when every pooled one is in use this round.
        if (nowLineNum >= LineList.Count)
        {
            var _line = Instantiate(m_LineRenderer.gameObject);
            _line.transform.SetParent(gameObject.transform);
            _line.transform.localPosition = Vector3.zero;
            _line.transform.localScale = Vector3.one;
            l = _line.GetComponent<Monster_LineRenderPoint>();
            LineList.Add(l);
        }
        else
        {
            l = LineList[nowLineNum];
        }
        l.gameObject.SetActive(true);

        SetSlotsGroupEnable(false);
        List<Vector3> points = new List<Vector3>();
        // A five-symbol line with one symbol per column gives 7 points: the Start edge, five
        // symbol centres and the End edge.
        l.m_LineRenderer.positionCount = 7;
        for (int x = 0; x < symbolsIndex.Count; x++)
        {
            int index = symbolsIndex[x];
            RectTransform rect = Symbol[orderX[index]][orderY[index]];

            Transform parent = rect.transform.parent;
            int siblingIndex = rect.transform.GetSiblingIndex();
            rect.transform.SetParent(transform);
            if (orderX[index] == 0)
            {
                // Line points use world positions at z 1, with the edge points taking their x from
                // the Start and End transforms.
                points.Add(new Vector3(Start.position.x, rect.gameObject.transform.position.y, 1));
            }
            points.Add(new Vector3(rect.gameObject.transform.position.x, rect.gameObject.transform.position.y, 1));

            if (x < length)
            {
                if (isPlayAnim && !LightPoolDic.ContainsKey(index))
                {
                    GameObject light = getLight();
                    light.transform.SetParent(rect.gameObject.transform);
                    light.transform.localPosition = Vector3.zero;
                    // SetParent keeps world position by default, so the light stays over the
                    // symbol while it lives under WinSymbolLight.
                    light.transform.SetParent(WinSymbolLight.gameObject.transform);
                    LightPoolDic.Add(index, light);
                }

                // screen must hold a symbol id for every grid index used. Ids 21 and 0 get no
                // symbol animation.
                if (!SymbolPoolDic.ContainsKey(index) && screen[index] != 21 && screen[index] != 0)
                {
                    Monster_SymbolAnim obj = getSymbolAnim();

                    obj.baseParent = rect.transform;
                    obj.transform.SetParent(rect.gameObject.transform);
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.SetParent(SymbolObj.gameObject.transform);

                    obj.setAnim(screen[index]);
                    SymbolPoolDic.Add(index, obj);
                }
            }

            if (orderX[index] == slotMachine.slotMachine.slots.Length - 1)
            {
                points.Add(new Vector3(End.position.x, rect.gameObject.transform.position.y, 1));
            }
            rect.transform.SetParent(parent);
            rect.transform.SetSiblingIndex(siblingIndex);

           


        }
        SetSlotsGroupEnable(true);

        l.m_LineRenderer.SetPositions(points.ToArray());
        l.setPos();

        
            // Curves[0] is used for a looping line and Curves[1] otherwise.
            l.m_LineRenderer.widthCurve = l.Curves[isLineLoop == true ? 0 : 1];
        
        
        nowLineNum += 1;
    }
    private Dictionary<int, GameObject> LightPoolDic = new Dictionary<int, GameObject>();
    private List<GameObject> LightList = new List<GameObject>();
    private int lightCount;
    /// <summary>
    /// Rewinds every pool counter and empties the per-index maps so the next round reuses objects
    /// from the start. Pooled objects are only deactivated, never destroyed.
    /// </summary>
    public void ClearLineRenderers()
    {
        nowLineNum = 0;
        lightCount = 0;
        SymbolPoolCount = 0;
        SymbolPoolDic.Clear();
        LightPoolDic.Clear();

        
        IsLineShow = false;
        for (int x = 0; x < LineList.Count; x++)
        {
            LineList[x].gameObject.SetActive(false);
        }
        for(int x = 0;x< LightList.Count; x++)
        {
            if (LightList[x].activeSelf)
            {
         
                LightList[x].SetActive(false);
            }
        }
        for (int x = 0; x < SymbolPoolList.Count; x++)
        {
            if (SymbolPoolList[x].gameObject.activeSelf)
            {
                
                SymbolPoolList[x].Reset();
                SymbolPoolList[x].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// lightCount is the next free light; a new one is made from the Light template only when every
    /// existing light is in use.
    /// </summary>
    private GameObject getLight()
    {
        GameObject light = null;
        if (lightCount >= LightList.Count)
        {
            var _light = Instantiate(Light.gameObject);
            _light.transform.SetParent(WinSymbolLight.transform);
            _light.transform.localPosition = Vector3.zero;
            _light.transform.localScale = Vector3.one;
            light = _light;
            LightList.Add(light);
        }
        else
        {
            light = LightList[lightCount];
        }
        light.gameObject.SetActive(true);
        lightCount++;
        return light;
    }
    public Monster_SymbolAnim Symbol_Anim;
    private int SymbolPoolCount;
    private List<Monster_SymbolAnim> SymbolPoolList = new List<Monster_SymbolAnim>();
    private Dictionary<int, Monster_SymbolAnim> SymbolPoolDic = new Dictionary<int, Monster_SymbolAnim>();
    /// <summary>
    /// Works like getLight, and also calls Reset on every object it hands out, whether new or
    /// reused.
    /// </summary>
    private Monster_SymbolAnim getSymbolAnim()
    {
        Monster_SymbolAnim obj = null;
        if (SymbolPoolCount >= SymbolPoolList.Count)
        {
            var _light = Instantiate(Symbol_Anim.gameObject);
            _light.transform.SetParent(SymbolObj.transform);
            _light.transform.localPosition = Vector3.zero;
            _light.transform.localScale = Vector3.one;
            obj = _light.GetComponent<Monster_SymbolAnim>();
            SymbolPoolList.Add(obj);
        }
        else
        {
            obj = SymbolPoolList[SymbolPoolCount];
        }
        obj.gameObject.SetActive(true);
        obj.Reset();
        SymbolPoolCount++;
        return obj;
    }

    /// <summary>
    /// Plays one animation per distinct grid index added since the last clear.
    /// </summary>
    public void showSpineAnim()
    {
        foreach(Monster_SymbolAnim obj in SymbolPoolDic.Values)
        {
            obj.AnimPlay();
        }
    }

    public Transform getSymbolTransform(int index)
    {
        Transform go = Symbol[orderX[index]][orderY[index]].transform;
        return go;
    }
}

/// <summary>
/// Reel symbol display for this machine. symbolDic maps symbol ids to sprites, and id 0's sprite is
/// used as the blank image.
/// </summary>
public class MonsterSlotMachine : CurveSlotShow
{
    [SerializeField]
    private Dictionary<int, Sprite> symbolDic = new Dictionary<int, Sprite>();

    [SerializeField]
    private Sprite[] symbolSprites;

    [SerializeField]
    private CurveShowState[] curveShows;

    private Dictionary<int, ChildList<Image>> symbols = new Dictionary<int, ChildList<Image>>();

    private Dictionary<int, int> slotsStates = new Dictionary<int, int>();

    [SerializeField]
    private Transform TempImage;

    [SerializeField]
    private Monster_Scatter m_Scatter;

    //生成後 時間對應圖片
    public Monster_Symbol[] m_Symbols;

    public Sprite[] GetSprites()
    {
        return symbolSprites;
    }

    float startTime;
    /// <summary>
    /// Seconds since the last GetShow() call, used as the time input for every curve state.
    /// </summary>
    float DeltaTime()
    {
        return Time.time - startTime;
    }

    /// <summary>
    /// Starts a new spin: it resets the clock, initialises every curve state and clears each reel's
    /// progress. It then returns the per-reel GetShow method as the getter.
    /// </summary>
    override public CurveSlotShowGetter GetShow()
    {
        startTime = Time.time;
        foreach (var x in curveShows)
        {
            x.Init();
        }
        slotsStates.Clear();
        return GetShow;
    }

    /// <summary>
    /// Each reel steps through curveShows in order and stays on a state until that state returns
    /// null. With three states, a reel whose state 0 yields null moves to state 1 for the rest of
    /// the spin. It returns null once all states are used up.
    /// </summary>
    AnimationCurve GetShow(int slotIndex, out System.Action<Transform> symbolSetter)
    {
        if (!slotsStates.ContainsKey(slotIndex))
        {
            slotsStates[slotIndex] = 0;
        }

        while (slotsStates[slotIndex] < curveShows.Length)
        {
            AnimationCurve curve = curveShows[slotsStates[slotIndex]].GetCurve(slotIndex, DeltaTime(), out symbolSetter);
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

    //滾輪用 隨機圖片位置
    List<Sprite> randomList;
    public void SymbolRandom(Transform t, int slotindex)
    {
        // Built once from symbolDic's values, without null sprites and id 0's sprite, so later
        // changes to symbolDic are not seen.
        randomList = randomList ?? new List<Sprite>(symbolDic.Values.Where(symbol => symbol != null && symbol != symbolDic[0]));
        if (!temp_SymbolDic.ContainsKey(slotindex))
            temp_SymbolDic.Add(slotindex, 0);
        if(!temp_ScatterDic.ContainsKey(slotindex))
            temp_ScatterDic.Add(slotindex, false);
        int random = temp_SymbolDic[slotindex];
        // Runs at least once: it picks a sprite index different from this reel's previous pick. It
        // also rejects the list's last entry while this reel's flag is set. The first pick
        // compares against a stored 0.
        while (temp_SymbolDic[slotindex] == random || (random == randomList.Count - 1 && temp_ScatterDic[slotindex]))
            random = Random.Range(0, randomList.Count);
        Image obj = t.GetComponentInChildren<Image>();
        obj.sprite = randomList[random];
        temp_SymbolDic[slotindex] = random;
        // The last two list entries are shown at 350×350 and all others at 152×152. Picking the
        // last entry sets the reel's flag until Symbol_Alpha clears it.
        if (random == randomList.Count - 1 || random == randomList.Count - 2)
        {
            if (random == randomList.Count - 1)
                temp_ScatterDic[slotindex] = true;
            
            obj.rectTransform.sizeDelta = new Vector2(350, 350);
        }
        else
        {
            obj.rectTransform.sizeDelta = new Vector2(152, 152);
        }
    }
    /// <summary>
    /// Clears this reel's flag and shows id 0's sprite.
    /// </summary>
    public void Symbol_Alpha(Transform t, int slotindex)
    {
        if (temp_ScatterDic.ContainsKey(slotindex))
        {
            temp_ScatterDic[slotindex] = false;
        }
        Image obj = t.GetComponentInChildren<Image>();
        obj.sprite = symbolDic[0];
    }

    //滾輪停止後 圖片位置
    public override void SetSymbol(Transform symbolTransform, int symbolID, bool isSetStart)
    {
        Image obj = symbolTransform.GetComponentInChildren<Image>();
        if (obj == null)
            obj = symbolTransform.GetComponent<Monster_Symbol>().m_Image.GetComponent<Image>();

        obj.sprite = symbolDic[symbolID];

        if (symbolID == 21 || symbolID == 20)
        {
            string trans_name = symbolTransform.transform.parent.gameObject.name;
            // The column comes from the digits in the parent's name, minus one: a name whose
            // digits read 3 gives column 2. A name with no digits makes int.Parse throw.
            trans_name = System.Text.RegularExpressions.Regex.Replace(trans_name, "[^0-9]", string.Empty);
            int Index = int.Parse(trans_name) - 1;
            // Plays sounds only for a symbol-21 stop that is not a start setup. It chooses by
            // column and by how many 21s have already stopped, then counts this one in
            // ScatterCount.
            if (symbolID == 21 && !isSetStart)
            {
                if (Index <= 2)
                {
                    if (ScatterCount >= 2)
                    {
                        AudioManager.instance.EffectSound_Play(210013);
                    }
                    else
                    {
                        AudioManager.instance.EffectSound_Play(210011);
                    }
                }
                else if (Index == 4)
                {
                    if (ScatterCount >= 2)
                    {
                        AudioManager.instance.EffectSound_Play(210013);
                    }
                }
                else
                {
                    if (ScatterCount >= 2)
                    {
                        AudioManager.instance.EffectSound_Play(210013);
                    }
                    else if (ScatterCount >= 1)
                    {
                        AudioManager.instance.EffectSound_Play(210011);
                    }
                }
                ScatterCount++;
            }
            obj.rectTransform.sizeDelta = new Vector2(350, 350);
            // Every 20 or 21 transform is recorded under its column so OnEnd and SetScreenEnd can
            // lift its image.
            if (Parent_ScatterWild == null)
                Parent_ScatterWild = new Dictionary<int, List<Transform>>();
            if (Parent_ScatterWild.ContainsKey(Index))
            {
                Parent_ScatterWild[Index].Add(symbolTransform);
            }
            else
            {
                List<Transform> temp = new List<Transform>();
                temp.Add(symbolTransform);
                Parent_ScatterWild.Add(Index, temp);
            }
        }
        else
        {
            obj.rectTransform.sizeDelta = new Vector2(152, 152);
        }
    }

    public int ScatterCount;
    /// <summary>
    /// Looks up the id by a reverse search of symbolDic for the shown sprite, returning 0 when the
    /// sprite is not there.
    /// </summary>
    public override int GetSymbol(Transform transform)
    {
        Sprite spr = transform.GetComponentInChildren<Image>().sprite;
        if (!symbolDic.ContainsValue(spr))
        {
            return 0;
        }
        foreach (int key in symbolDic.Keys)
        {
            if (spr == symbolDic[key])
            {
                return key;
            }
        }
        return 0;
    }

    //輪帶 垂直 第幾排滾完 做什麼事情
    public void OnEnd(Transform symbolTransform, int Index)
    {

        // Column 4's stop also stops sound 210012 if it is playing.
        if(Index == 4)
        {
            if (AudioManager.instance.IsPlaying(210012)) {
                AudioManager.instance.EffectSound_Stop(210012);
            }
        }

        //進來Wild 恢復原位
        if (Parent_ScatterWild == null || Parent_ScatterWild.Count == 0)
            return;

        if (Parent_ScatterWild.ContainsKey(Index))
        {
            // When a reel stops, its 20/21 images are lifted under TempImage, 152 units higher.
            SetTempImage(Parent_ScatterWild[Index], 152);
        }
    }

    public void OnStart(Transform symbolTransform, int Index)
    {
        AudioManager.instance.EffectSound_Play(210009);
    }

    /// <summary>
    /// Resets every placed Monster_Symbol and forgets all lifted and recorded 20/21 transforms.
    /// </summary>
    public IEnumerator reSetSymbol()
    {
        //假圖片 重置回原來狀態
        for (int i = 0; i < m_Symbols.Length; i++)
        {
            m_Symbols[i].Reset();
        }
        Temp_ScatterWild.Clear();
        Parent_ScatterWild.Clear();
        return null;
    }

    public void OnEndAudio(Transform symbolTransform, int Index)
    {
        AudioManager.instance.EffectSound_Play(210010);
    }

    /// <summary>
    /// Lifts the recorded 20/21 images of every column under TempImage without any vertical offset.
    /// </summary>
    public void SetScreenEnd()
    {
        if (Parent_ScatterWild == null || Parent_ScatterWild.Count == 0)
            return;


        foreach (KeyValuePair<int, List<Transform>> list in Parent_ScatterWild)
        {
            SetTempImage(list.Value, 0);
        }
    }

    private Dictionary<int, List<Transform>> Parent_ScatterWild = new Dictionary<int, List<Transform>>(); //Key = Colunm,Value = transforms
    private Dictionary<Transform, Image> Temp_ScatterWild = new Dictionary<Transform, Image>();

    private Dictionary<int, int> temp_SymbolDic = new Dictionary<int, int>();
    private Dictionary<int, bool> temp_ScatterDic = new Dictionary<int, bool>();

    /// <summary>
    /// Walks the list backwards. It moves each image under TempImage, keeping its world position by
    /// default, and adds posY to its new local y. The original transform → image pair is kept for
    /// getTempImage and ScatterWildClear.
    /// </summary>
    private void SetTempImage(List<Transform> ScatterWildlist, int posY)
    {

        for (int i = ScatterWildlist.Count - 1; i >= 0; i--)
        {
            Image Parent = ScatterWildlist[i].GetComponentInChildren<Image>();
            if (Parent == null)
                continue;

            Parent.gameObject.transform.SetParent(TempImage);
            Parent.gameObject.transform.localPosition = new Vector3(Parent.gameObject.transform.localPosition.x, Parent.gameObject.transform.localPosition.y + posY, 0);


            if (!Temp_ScatterWild.ContainsKey(ScatterWildlist[i]))
            {
                Temp_ScatterWild.Add(ScatterWildlist[i], Parent);
            }
            else
            {
                // A transform already recorded has its entry replaced, and an error is logged.
                Temp_ScatterWild[ScatterWildlist[i]] = Parent;
                Debuger.LogError("ScatterWild 暫存對象重複");
            }

        }
    }

    /// <summary>
    /// Returns null for a transform whose image has not been lifted.
    /// </summary>
    public Image getTempImage(Transform symbolTransform)
    {
        Image tempImage = null;
        if (Temp_ScatterWild.ContainsKey(symbolTransform))
        {
            tempImage = Temp_ScatterWild[symbolTransform];
        }
        return tempImage;
    }
    /// <summary>
    /// Puts each lifted image back under its original transform at local zero, then empties both
    /// maps.
    /// </summary>
    public void ScatterWildClear()
    {
        if (Temp_ScatterWild == null || Temp_ScatterWild.Count == 0)
        {
            Temp_ScatterWild.Clear();
            Parent_ScatterWild.Clear();
            return;
        }
        foreach (var ParentTransform in Temp_ScatterWild)
        {
            ParentTransform.Value.gameObject.transform.SetParent(ParentTransform.Key);
            ParentTransform.Value.gameObject.transform.localPosition = Vector3.zero;
        }
        Temp_ScatterWild.Clear();
        Parent_ScatterWild.Clear();
    }
}
