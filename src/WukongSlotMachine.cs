/*
 * Supplies spin curves and symbol sprites to the curve-based slot machine. GetShow resets the
 * timer and the per-reel stage counters, then returns a getter that walks each reel through the
 * curveShows stages in order. While the reels spin, SymbolRandom draws sprites per reel from a bag
 * that shrinks with each pick. SetSymbol places the result sprites through symbolDic, and for ID
 * 21 it can swap the image for a Spine scatter. ScatterClear, ScatterPlay and resetAudio restore
 * or play that scatter and audio state around a spin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static CurveSlotMachine;
using Spine.Unity;
using System.Text.RegularExpressions;

public class WukongSlotMachine : CurveSlotShow
{
    [SerializeField] Sprite[] symbolSprites;
    [SerializeField] CurveShowState[] curveShows;
    [SerializeField] private Dictionary<int, Sprite> symbolDic = new Dictionary<int, Sprite>();
    [SerializeField] Transform TempImage;
    [SerializeField] WukongGameMain gamemain;
    private float startTime;
    private List<Sprite> randomList;
    private Dictionary<int, ChildList<Image>> symbols = new Dictionary<int, ChildList<Image>>();
    private Dictionary<int, int> slotsStates = new Dictionary<int, int>();
    /// <summary>
    /// Per-reel bag of sprites that SymbolRandom has not yet drawn; it is refilled from randomList
    /// once it is empty.
    /// </summary>
    private Dictionary<int, List<Sprite>> temp_SymbolDic = new Dictionary<int, List<Sprite>>();
    /// <summary>
    /// Last sprite placed on each reel, whether by SymbolRandom or SetSymbol; SymbolRandom takes it
    /// out of the bag so the next draw on that reel differs from it.
    /// </summary>
    private Dictionary<int, Sprite> now_SymbolDic = new Dictionary<int, Sprite>();
    private Dictionary<int, List<Transform>> Parent_ScatterWild = new Dictionary<int, List<Transform>>();
    [SerializeField] SkeletonGraphic[] m_Scatters;
    public int ScatterCount = 0;
    [SerializeField] SkeletonGraphic mid_ScatterSpine;

    /// <summary>
    /// Per-reel effect IDs that OnEndAudio plays; SetSymbol skips the Spine scatter on any reel
    /// whose entry is 230011, the value resetAudio writes into every slot.
    /// </summary>
    public int[] audioArry = new int[5];

    private List<Image> TempImageList = new List<Image>();
    int[] orderX = new int[] { 0, 0, 0, 1, 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4 };
    int[] orderY = new int[] { 0, 1, 2, 0, 1, 2, 0, 1, 2, 0, 1, 2, 0, 1, 2 };

    /// <summary>
    /// 转轮组
    /// </summary>
    public CurveSlotMachineComponent slotMachine;
    private ChildList<RectTransform>[] m_symble;
    /// <summary>
    /// On first read, builds one ChildList per reel over that reel's RectTransform, so
    /// Symbol[reel][row] addresses a cell. The cache is only built while it is null, so the reel
    /// count must be settled by the time of that first read.
    /// </summary>
    public ChildList<RectTransform>[] Symbol
    {
        get
        {
            if (m_symble == null)
            {
                m_symble = new ChildList<RectTransform>[slotMachine.slotMachine.slots.Length];
                for (int i = 0; i < m_symble.Length; i++)
                {
                    m_symble[i] = new ChildList<RectTransform>(slotMachine.slotMachine.slots[i].rectTransform);
                }
            }
            return m_symble;
        }
    }

    public Sprite[] GetSprites()
    {
        return symbolSprites;
    }
    private float DeltaTime()
    {
        return (Time.time - startTime);
    }

    /// <summary>
    /// Must run at the start of each spin: it restarts the clock that DeltaTime reads,
    /// re-initialises every curve stage and sets every reel back to stage 0 before returning the
    /// getter.
    /// </summary>
    public override CurveSlotShowGetter GetShow()
    {
        startTime = Time.time;
        foreach (CurveShowState show in curveShows)
        {
            show.Init();
        }
        slotsStates.Clear();
        return GetShow;
    }

    /// <summary>
    /// Asks the reel's current stage for a curve at the elapsed time. A null curve ends that stage,
    /// so the reel moves to the next stage within the same call. Once every stage is used up, it
    /// returns null with a null setter; for example, with three stages a reel past stage 2 gets
    /// null until the next GetShow.
    /// </summary>
    private AnimationCurve GetShow(int slotIndex, out Action<Transform> symbolSetter)
    {
        if (!slotsStates.ContainsKey(slotIndex)) slotsStates[slotIndex] = 0;
        while (slotsStates[slotIndex] < curveShows.Length)
        {
            var curve = curveShows[slotsStates[slotIndex]].GetCurve(slotIndex, DeltaTime(), out symbolSetter);

            if (curve == null)
            {
                ++slotsStates[slotIndex];
                continue;
            }

            return curve;
        }
        symbolSetter = null;
        return null;
    }
    /// <summary>
    /// Puts a random spinning sprite on the symbol and never picks the ID 0 sprite. The reel's last
    /// sprite is removed from the bag first, and in a free game the ID 21 sprite is removed as
    /// well, so a reel does not repeat itself immediately. Each pick also leaves the bag, so a
    /// sprite appears at most once per pass until the bag is refilled.
    /// </summary>
    public void SymbolRandom(Transform t, int slotindex)
    {
        // Built once from the symbolDic values, skipping nulls and the ID 0 sprite, and then
        // shared by every reel; symbolDic must contain key 0 at this point.
        randomList = randomList ?? new List<Sprite>(symbolDic.Values.Where(symbol => symbol != null && symbol != symbolDic[0]));

        int random = 0;
        if (!temp_SymbolDic.ContainsKey(slotindex)) { temp_SymbolDic.Add(slotindex, new List<Sprite>(randomList)); }
        if (now_SymbolDic.ContainsKey(slotindex))
        {
            removeSprite(now_SymbolDic[slotindex], slotindex);
            if (gamemain.isFreeGame)
            {
                removeSprite(symbolDic[21], slotindex);
            }
        }

        // An empty bag is refilled, again without the current sprite; for example, with 10
        // candidates a reel shows 10 different sprites before its first repeat.
        if (temp_SymbolDic[slotindex].Count <= 0)
        {
            temp_SymbolDic[slotindex] = new List<Sprite>(randomList);
            removeSprite(now_SymbolDic[slotindex], slotindex);
            if (gamemain.isFreeGame)
            {
                removeSprite(symbolDic[21], slotindex);
            }
        }
        random = UnityEngine.Random.Range(0, temp_SymbolDic[slotindex].Count);
        Image image = t.GetComponentInChildren<Image>();
        Sprite sprite = temp_SymbolDic[slotindex][random];
        image.sprite = sprite;
        temp_SymbolDic[slotindex].RemoveAt(random);


        if (!now_SymbolDic.ContainsKey(slotindex))
        {
            now_SymbolDic.Add(slotindex, sprite);
        }
        else
        {
            now_SymbolDic[slotindex] = sprite;
        }
    }
    /// <summary>
    /// Shows the ID 0 sprite, which SymbolRandom never draws.
    /// </summary>
    public void Symbol_Alpha(Transform t, int slotindex)
    {
        Image image = t.GetComponentInChildren<Image>();
        image.sprite = symbolDic[0];
    }

    /// <summary>
    /// Sets the sprite for symbolID and records it as the reel's last sprite. The reel index is the
    /// digits of the parent object's name minus one, so a parent named "Reel3" gives reel 2, which
    /// means the name must contain digits. For ID 21 outside the starting layout, a reel whose
    /// audioArry entry is not 230011 gets a scatter Spine; its image is hidden and queued in
    /// TempImageList so ScatterClear can show it again.
    /// </summary>
    public override void SetSymbol(Transform symbolTransform, int symbolID, bool isSetStart)
    {
        Image image = symbolTransform.GetComponentInChildren<Image>();
        if (image == null)
        {
            Debuger.LogError("SetSymbol get Image is null");
        }
        string destinationString = Regex.Replace(symbolTransform.transform.parent.gameObject.name, "[^0-9]", string.Empty);
        int slotindex = int.Parse(destinationString) - 1;
        Sprite sprite = symbolDic[symbolID];
        image.sprite = sprite;
        image.SetNativeSize();

        if (!now_SymbolDic.ContainsKey(slotindex))
        {
            now_SymbolDic.Add(slotindex, sprite);
        }else
        {
            now_SymbolDic[slotindex] = sprite;
        }
        if (symbolID == 21)
        {
            if (isSetStart)
            {
                return;
            }
            if(audioArry[slotindex] != 230011)
            {
                setScatter(symbolTransform, slotindex);
                image.gameObject.SetActive(false);
                TempImageList.Add(image);
            }
        }
    }
    void removeSprite(Sprite m_Sprite, int slotindex)
    {
        int i = temp_SymbolDic[slotindex].IndexOf(m_Sprite);
        if (i >= 0)
        {
            temp_SymbolDic[slotindex].RemoveAt(i);
        }

    }

    /// <summary>
    /// Looks up the symbolDic key for the sprite currently shown. It returns 0 when the sprite is
    /// not in the dictionary, which is the same value as the ID 0 sprite; if one sprite is stored
    /// under two keys, the key enumerated first wins.
    /// </summary>
    public override int GetSymbol(Transform transform)
    {
        Sprite m_Sprite = transform.GetComponentInChildren<Image>().sprite;
        if (!symbolDic.ContainsValue(m_Sprite))
        {
            return 0;
        }
        foreach (var key in symbolDic.Keys)
        {
            if (m_Sprite == symbolDic[key])
            {
                return key;
            }
        }
        return 0;
    }
    /// <summary>
    /// When reel index 4 stops, effect 230013 is stopped if it is still playing.
    /// </summary>
    public void OnEnd(Transform symbolTransform, int Index)
    {
        if (Index == 4)
        {
            if (AudioManager.instance.IsPlaying(230013))
            {
                AudioManager.instance.EffectSound_Stop(230013);
            }
        }

    }
    /// <summary>
    /// Plays the effect ID stored for this reel in audioArry, so Index must be between 0 and 4.
    /// </summary>
    public void OnEndAudio(Transform symbolTransform, int Index)
    {
        AudioManager.instance.EffectSound_Play(audioArry[Index], 0.8f, false, 0f);
    }
    public void resetAudio()
    {
        for (int i = 0; i < audioArry.Length; i++)
        {
            audioArry[i] = 230011;
        }
    }
    /// <summary>
    /// Moves this reel's scatter Spine from m_Scatters onto the symbol, 3.5 units up, and restarts
    /// it from the setup pose on track 0. Deactivating and reactivating the object runs the
    /// component's OnDisable and OnEnable again.
    /// </summary>
    private void setScatter(Transform t, int Index)
    {
        var spine = getScatters(Index);
        if (spine == null)
        {
            Debuger.LogError(" scatter is null");
            return;
        }
        spine.gameObject.SetActive(true);
        spine.transform.SetParent(t);
        spine.transform.localPosition = new Vector3(0, 3.5f, 0);
        spine.Skeleton.SetToSetupPose();
        spine.AnimationState.ClearTracks();
        spine.AnimationState.SetAnimation(0, "轉到", false);
        spine.gameObject.SetActive(false);
        spine.gameObject.SetActive(true);
    }
    /// <summary>
    /// Prepares for a new spin: every scatter Spine is hidden and parked under TempImage, the
    /// symbol images that were hidden are shown again, and the scatter count is reset.
    /// </summary>
    public void ScatterClear()
    {
        for (int i = 0; i < m_Scatters.Length; i++)
        {
            m_Scatters[i].gameObject.SetActive(false);
            m_Scatters[i].transform.SetParent(TempImage);
            if (i < TempImageList.Count)
            {
                TempImageList[i].gameObject.SetActive(true);
            }
        }
        TempImageList.Clear();
        ScatterCount = 0;
    }
    /// <summary>
    /// Coroutine that moves each scatter still active back under TempImage, restarts its track-0
    /// animation, schedules sound 230018 after 0.8 s, and waits 0.5 s before the next one. For
    /// example, three active scatters take 1.5 s, plus the final 1.5 s wait, so 3 s pass before the
    /// middle Spine starts. The middle Spine is reset to its setup pose and disabled for one frame
    /// before its animation is set.
    /// </summary>
    public IEnumerator ScatterPlay()
    {
        for (int i = 0; i < m_Scatters.Length; i++)
        {
            if (m_Scatters[i].gameObject.activeSelf)
            {
                m_Scatters[i].transform.SetParent(TempImage);
                m_Scatters[i].Skeleton.SetToSetupPose();
                m_Scatters[i].AnimationState.ClearTracks();
                m_Scatters[i].AnimationState.SetAnimation(0, "中獎1", false);
                InvokeAction.InvokeCoroutine(this, () =>
                {
                    AudioManager.instance.EffectSound_Play(230018, 0.8f, false, 0f);
                }, 0.8f);
                yield return new WaitForSeconds(0.5f);
            }
        }
        yield return new WaitForSeconds(1.5f);
        mid_ScatterSpine.gameObject.SetActive(true);
        mid_ScatterSpine.Skeleton.SetToSetupPose();
        mid_ScatterSpine.gameObject.SetActive(false);
        yield return new WaitForEndOfFrame();
        mid_ScatterSpine.gameObject.SetActive(true);
        mid_ScatterSpine.AnimationState.ClearTracks();
        mid_ScatterSpine.AnimationState.SetAnimation(0, "中獎2", false);
    }
    private SkeletonGraphic getScatters(int index)
    {
        SkeletonGraphic spine = null;
        spine = m_Scatters[index];
        return spine;
    }

}
