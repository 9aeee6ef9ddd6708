/*
 * Draws payline overlays for a 5-column by 6-row slot grid, plays warship sound effects, animates
 * scatter symbols, and holds spin-result data types. Warship_line maps flat cell indices 0–29 to a
 * column (index / 6) and a row (index % 6). It briefly moves each symbol image under the line
 * container to read its position, with the reels' grid layouts switched off, then puts the image
 * back. AddAllLine groups lines that share a start or end cell and spreads them vertically so
 * overlapping lines stay apart. Warship_Scatter and Warship_symbolEffect drive DOTween and
 * Animator effects, while the WARSHIP classes are result holders.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;

public class Warship_line : LinesController
{
    public WarshipSlotMachine slotMachine;
    public GameObject symbolMask;

    /// <summary>
    /// Index 14 gives column 2 here and row 2 in orderY. Only indices 0–29 are valid; anything else
    /// throws when looked up.
    /// </summary>
    int[] orderX = { 0, 0, 0, 0, 0, 0,
        1, 1, 1, 1, 1, 1,
        2, 2, 2, 2, 2, 2,
        3, 3, 3, 3, 3, 3,
        4, 4, 4, 4, 4, 4,
        };

    int[] orderY = { 0, 1, 2, 3, 4, 5,
        0, 1, 2, 3, 4, 5,
        0, 1, 2, 3, 4, 5,
        0, 1, 2, 3, 4, 5,
        0, 1, 2, 3, 4, 5,
        };

    /// <summary>
    /// Called with false before the line builders reparent symbol images and with true after. A
    /// disabled GridLayoutGroup does not arrange its children, so cells keep their places while one
    /// is pulled out and put back.
    /// </summary>
    void SetSlotsGroupEnable(bool enable) {
        foreach (var item in slotMachine.slotMachine.slots.Select(g => g.gridLayoutGroup))
        {
            item.enabled = enable;
        }
    }

    /// <summary>
    /// Walks the cells in the given order and adds one point per cell. A cell in column 0 also gets
    /// a point at the container's left edge (-width/2), and a cell in column 4 gets one at the
    /// right edge (+width/2), both at that cell's y. With isreverse the edge point is placed so the
    /// path still runs from one side to the other when the cells are listed right to left. Example:
    /// width 1000 and a column-0 cell at y 120 gives (-500,120) before the cell in forward order
    /// and after it in reverse order.
    /// </summary>
    public UIMeshLine AddLine(List<int> symbolsIndex, int length, bool isreverse = false)
    {
        SetSlotsGroupEnable(false);
        Line line = new Line();
        List<LinePoint> points = new List<LinePoint>();
        foreach (int item in symbolsIndex)
        {
            var img = slotMachine.SymbolAnims[orderX[item]][orderY[item]];
            var parent = img.transform.parent;
            var siblingIndex = img.transform.GetSiblingIndex();
            // Under this container, the anchoredPosition read below is taken against the line
            // container rather than the reel.
            img.transform.SetParent(transform);
            if (isreverse) {
                if (orderX[item] == 4)
                {
                    points.Add(new LinePoint(new Vector2(GetComponent<RectTransform>().sizeDelta.x / 2, img.rectTransform.anchoredPosition.y)));
                }
                points.Add(new LinePoint(img.rectTransform.anchoredPosition));
                if (orderX[item] == 0)
                {
                    points.Add(new LinePoint(new Vector2(GetComponent<RectTransform>().sizeDelta.x / -2, img.rectTransform.anchoredPosition.y)));

                }
            }
            else {
                if (orderX[item] == 0)
                {
                    points.Add(new LinePoint(new Vector2(GetComponent<RectTransform>().sizeDelta.x / -2, img.rectTransform.anchoredPosition.y)));
                }
                points.Add(new LinePoint(img.rectTransform.anchoredPosition));
                if (orderX[item] == 4)
                { 
                    points.Add(new LinePoint(new Vector2(GetComponent<RectTransform>().sizeDelta.x / 2, img.rectTransform.anchoredPosition.y)));
                }
            }
            // Restores both the parent and the sibling index so the reel's child order is
            // unchanged.
            img.transform.SetParent(parent);
            img.transform.SetSiblingIndex(siblingIndex);
        }

        SetSlotsGroupEnable(true);

        line.points = points.ToArray();

        // The base-class overload turns the point array into a UIMeshLine. Setting it as last
        // sibling draws it over the other children.
        var uiline = AddLine(line);
        uiline.m_width = 5;
        uiline.fillLineJoint = true;
        uiline.fillDivideAngle = 1;
        uiline.fillRatio = 0.5f;
        uiline.transform.SetAsLastSibling();
        return uiline;
    }

    /// <summary>
    /// The first num lists are grouped by their first cell, and the rest by their last cell.
    /// Example: with num 2, lists starting at cells 0 and 0 share key 0, and a third list ending at
    /// 24 gets key 24. Every list needs at least one element or the indexing throws.
    /// </summary>
    public void AddAllLine(List<List<int>> allLineSymbolsIndex, int num)
    {
        var dict = new Dictionary<int, List<List<int>>>();
        for (int i = 0; i < allLineSymbolsIndex.Count; i++)
        {
            if (i >= num)
            {
                if (dict.ContainsKey(allLineSymbolsIndex[i][allLineSymbolsIndex[i].Count-1]))
                {
                    dict[allLineSymbolsIndex[i][allLineSymbolsIndex[i].Count-1]].Add(allLineSymbolsIndex[i]);
                }
                else
                {
                    var list = new List<List<int>>();
                    list.Add(allLineSymbolsIndex[i]);
                    dict.Add(allLineSymbolsIndex[i][allLineSymbolsIndex[i].Count - 1], list);
                }
            }
            else {
                if (dict.ContainsKey(allLineSymbolsIndex[i][0]))
                {
                    dict[allLineSymbolsIndex[i][0]].Add(allLineSymbolsIndex[i]);
                }
                else
                {
                    var list = new List<List<int>>();
                    list.Add(allLineSymbolsIndex[i]);
                    dict.Add(allLineSymbolsIndex[i][0], list);
                }
            }
            
        }

        foreach (var item in dict.Values)
        {
            addAllLine(item);
        }
    }

    /// <summary>
    /// Draws each line of one group. Line i of n sits inside an 80-unit band centred on each cell's
    /// y: offset = 80/(n+1), y = cellY - 40 + offset*(i+1). Example: for n = 3 the offset is 20, so
    /// the lines run at cellY-20, cellY and cellY+20.
    /// </summary>
    private void addAllLine(List<List<int>> listSymbolsIndex) {
        for (int i = 0; i < listSymbolsIndex.Count; i++)
        {
            SetSlotsGroupEnable(false);

            Line line = new Line();
            List<LinePoint> points = new List<LinePoint>();
            foreach (int item in listSymbolsIndex[i])
            {
                var img = slotMachine.SymbolAnims[orderX[item]][orderY[item]];
                var parent = img.transform.parent;
                var siblingIndex = img.transform.GetSiblingIndex();
                img.transform.SetParent(transform);

                // Each line keeps the same slot in the band at every cell, so lines in a group run
                // parallel and do not cross.
                float height = 80;
                //每条线之间的偏移量
                float yOffSet = height / (listSymbolsIndex.Count + 1);
                //中间点的坐标
                var yBase = img.rectTransform.anchoredPosition.y - height / 2;
                //每个点最终位置坐标
                var y = yBase + yOffSet * (i + 1);
                //判断折线拐弯的方向
                var reverse = listSymbolsIndex[i][0] > listSymbolsIndex[i][1] ? true : false;
                // The first two cells set the direction, so each list needs at least two cells. If
                // the first index is larger than the second, the edge points are added in
                // right-to-left order, as in AddLine.
                if (reverse)
                {
                    if (orderX[item] == 4)
                    {
                        points.Add(new LinePoint(new Vector2(GetComponent<RectTransform>().sizeDelta.x / 2, y)));
                    }
                    points.Add(new LinePoint(new Vector2(img.rectTransform.anchoredPosition.x, y)));
                    if (orderX[item] == 0)
                    {
                        points.Add(new LinePoint(new Vector2(GetComponent<RectTransform>().sizeDelta.x / -2, y)));
                    }
                }
                else
                {
                    if (orderX[item] == 0)
                    {
                        points.Add(new LinePoint(new Vector2(GetComponent<RectTransform>().sizeDelta.x / -2, y)));
                    }
                    points.Add(new LinePoint(new Vector2(img.rectTransform.anchoredPosition.x, y)));
                    if (orderX[item] == 4)
                    {
                        points.Add(new LinePoint(new Vector2(GetComponent<RectTransform>().sizeDelta.x / 2, y)));
                    }
                }
                img.transform.SetParent(parent);
                img.transform.SetSiblingIndex(siblingIndex);
            }

            SetSlotsGroupEnable(true);

            line.points = points.ToArray();

            // Only moved to the last sibling. None of the width or fill settings that AddLine
            // applies are set here.
            var line1 = AddLine(line);
            line1.transform.SetAsLastSibling();
        }
    }
}
/// <summary>
/// Each sound method plays one fixed effect id through AudioManager, with 0.8 as the second
/// argument.
/// </summary>
public class Warship_NavalBattle : MonoBehaviour
{
    public void Fire()
    {
        AudioManager.instance.EffectSound_Play(160014, 0.8f);
    }
    public void WildEnd()
    {

    }

    public void ReelSound()
    {
        AudioManager.instance.EffectSound_Play(160024, 0.8f);
    }
}
public class Warship_Scatter : MonoBehaviour
{
    public GameObject m_Parent;
    public GameObject Mask;
    public Warship_symbolEffect[] SymbolEffects;
    /// <summary>
    /// DOKill first stops earlier tweens on this transform, which also drops their pending
    /// OnComplete callbacks. The effect is moved under m_Parent before its localPosition is copied,
    /// so that value is relative to m_Parent. In bonus mode the scale tween goes from 1 to 1 and
    /// only serves as a Scattertime-long wait. At its end the effect goes back under m_Parent
    /// hidden and the mask is turned off. Otherwise the scatter grows to 1.5 over 0.5 s and is
    /// deactivated when the growth finishes.
    /// </summary>
    public void setScatterIndex(int index, bool isBonus = false, int farmIndex = 0, float Scattertime = 4f)
    {
        transform.DOKill();
        gameObject.transform.localScale = Vector3.one;
        SymbolEffects[index].gameObject.transform.SetParent(m_Parent.transform);
        gameObject.transform.localPosition = SymbolEffects[index].gameObject.transform.localPosition;

        gameObject.SetActive(true);
        if (isBonus)
        {
            Mask.SetActive(true);
            gameObject.transform.DOFadeIn(0);
            // Becoming a child of this object and its first sibling, the effect renders behind the
            // scatter's own children for the duration of the bonus display.
            SymbolEffects[index].gameObject.transform.SetParent(gameObject.transform);
            SymbolEffects[index].gameObject.transform.SetAsFirstSibling();
            SymbolEffects[index].setEffectStage(farmIndex);
            gameObject.transform.DOScale(new Vector3(1f, 1f, 1f), Scattertime).OnComplete(() =>
            {
                SymbolEffects[index].gameObject.transform.SetParent(m_Parent.transform);
                SymbolEffects[index].gameObject.SetActive(false);
                Mask.SetActive(false);
            }
            );
        }
        else
        {
            gameObject.transform.DOFadeIn(0);
            gameObject.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.5f).OnComplete(() =>
            {
                gameObject.SetActive(false);
            }
            );
            gameObject.transform.DOFadeOut(0.7f);
        }


    }
}
public class Warship_SymbolAnim: MonoBehaviour
{
    public Animator m_animator;
    public void Show() {
        // Fires the Animator trigger "ShowAllLine"; the Animator decides what the trigger plays.
        m_animator.SetTrigger("ShowAllLine");
    }
}

public class Warship_symbolEffect : MonoBehaviour
{
    public Animator m_Animator;
    public Image m_Mask;
    /// <summary>
    /// Stage 0 hides the object. Stages 1–3 show it and set the Animator's "stage" integer. Any
    /// other value shows the object and leaves the Animator untouched.
    /// </summary>
    public void setEffectStage(int stage)
    {
        if (stage == 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
        switch (stage)
        {
            case 0:

                break;
            case 1:
                m_Animator.SetInteger("stage", 1);
                break;
            case 2:
                m_Animator.SetInteger("stage", 2);
                break;
            case 3:
                m_Animator.SetInteger("stage", 3);
                break;
            default:
                break;
        }

    }

}

public class WARSHIPBingoJackPot
{
    public int type;
    public int jpscore;
    public List<int> screenidx;
}
public class WARSHIPBingoLine : MonoBehaviour
{
    public int lineID;
    public string bingoKey;
    public int symbolID;
    public int count;
    public int score;
    /// <summary>
    /// Cell indices use the same flat 0–29 layout as the line classes.
    /// </summary>
    public List<int> screenidx;
}
/// <summary>
/// Exposes one bonus spin through the ILine and IScreen interfaces.
/// </summary>
public class WARSHIPBonusData : WarshipGameMain.ILine, WarshipGameMain.IScreen
{
    public List<int> screen;
    public WARSHIPLineResult lineResult;
    public List<int> wildScreen;
    public int score;
    public WARSHIPBonusRetriggerResult retriggerResult;

    public WARSHIPLineResult getLine()
    {
        return lineResult;
    }

    /// <summary>
    /// Returns lineResult.totalscore, not the score field, and throws if lineResult is null.
    /// </summary>
    public int getScore()
    {
        return lineResult.totalscore;
    }
    
    /// <summary>
    /// Groups the flat screen list into five column stacks using the same column-major mapping. A
    /// Stack built from a sequence pushes items in order, so the last row ends up on top. Example:
    /// column 1 holds screen[6..11], and Pop returns screen[11] first. A screen longer than 30
    /// entries throws on the order lookup, and a shorter one gives fewer or shorter columns.
    /// </summary>
    public Stack<int>[] getScreen()
    {
        var order = new[]{
        0, 0, 0, 0, 0, 0,
        1, 1, 1, 1, 1, 1,
        2, 2, 2, 2, 2, 2,
        3, 3, 3, 3, 3, 3,
        4, 4, 4, 4, 4, 4,
        };

        var result = screen.Select((x, i) => new { Value = x, Index = i })
            .GroupBy(x => order[x.Index]).Select(x => new Stack<int>(x.Select(v => v.Value).ToArray())).ToArray();
        return result;
    }

    public List<int> WildScreen()
    {
        return wildScreen;
    }
}
public class WARSHIPBonusResult
{
    public int defaultFreeSpinCount;
    public List<WARSHIPFrameBonusScreenIDXs> frameScreenIDXs;
    public List<WARSHIPBonusData> bonusGames;
    public int totalscore;
}
/// <summary>
/// Holds the retrigger count and the per-frame screen indices through getter and setter pairs.
/// </summary>
public class WARSHIPBonusRetriggerResult
{

    private int retriggerCount;
    private List<WARSHIPFrameBonusScreenIDXs> screenIDXs;


    public int getRetriggerCount()
    {
        return retriggerCount;
    }

    public void setRetriggerCount(int retriggerCount)
    {
        this.retriggerCount = retriggerCount;
    }

    public List<WARSHIPFrameBonusScreenIDXs> getScreenIDXs()
    {
        return screenIDXs;
    }

    public void setScreenIDXs(List<WARSHIPFrameBonusScreenIDXs> screenIDXs)
    {
        this.screenIDXs = screenIDXs;
    }


}
public class WARSHIPDayHistory : SlotHistoryBase
{
}
/// <summary>
/// Holds one frame's bingo lines and score through getter and setter pairs.
/// </summary>
public class WARSHIPFrameBingoLine
{

    private int frameIDX;

    private List<WARSHIPBingoLine> lines;

    private int score;


    public int getFrameIDX()
    {
        return frameIDX;
    }

    public void setFrameIDX(int frameIDX)
    {
        this.frameIDX = frameIDX;
    }

    public List<WARSHIPBingoLine> getLines()
    {
        return lines;
    }

    public void setLines(List<WARSHIPBingoLine> lines)
    {
        this.lines = lines;
    }

    public int getScore()
    {
        return score;
    }

    public void setScore(int score)
    {
        this.score = score;
    }

}
/// <summary>
/// Pairs a frame index with that frame's screen cell indices.
/// </summary>
public class WARSHIPFrameBonusScreenIDXs
{

    private int frameIDX;

    private List<int> screenIDXs;

    public int getFrameIDX()
    {
        return frameIDX;
    }

    public void setFrameIDX(int frameIDX)
    {
        this.frameIDX = frameIDX;
    }

    public List<int> getScreenIDXs()
    {
        return screenIDXs;
    }

    public void setScreenIDXs(List<int> screenIDXs)
    {
        this.screenIDXs = screenIDXs;
    }

}
