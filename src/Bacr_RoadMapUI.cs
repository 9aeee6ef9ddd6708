/*
 * Drives the roadmap panel: it rebuilds all five roads from the stored game results, overlays
 * pooled icons for pairs and ties, places the blinking ask markers and animates the panel open and
 * closed. SetBroad copies the results, appends one hypothetical next result chosen by
 * Bacr_RoadMapRule.Playerask, counts totals for the title texts, and requests each road from
 * Bacr_RoadMapRule in RoadType order. Big-road tie icons are drawn inside that loop because the
 * rule class's SignList holds the big road's ties only until the derived roads are built. SetAsk
 * then reads AskPos and the drawn boards to place the markers, and BankerAsk and PlayerAsk rebuild
 * everything and fade the markers in. Each icon pool is reused by resetting a counter, activating
 * or instantiating icons in order, and deactivating the surplus.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.UI;

public class Bacr_RoadMapUI : MonoBehaviour {

    public enum AskType
    {
        BeadPlate,
        BigRoad,
        BigEyeRoad,
    }
    /// <summary>
    /// Indices into mIconSprite: BigRed for banker pairs and BigBule for player pairs; tie markers
    /// use index 2 directly.
    /// </summary>
    public enum BonusIcon:byte
    {
        BigRed,
        BigBule,
        GreenLine = 3,
    }
    /// <summary>
    /// Indexed by RoadType value, one drawer per road.
    /// </summary>
    public Bacr_BoardDraw[] BoardDrawer;
	/// <summary>
	/// Slots 0 to 2 show the banker, player and tie counts; slots 3 and 4 show the banker and
	/// player pair counts.
	/// </summary>
	public Text[] TitleText;
    public Button OpenBtn;
    public GameObject mTotalEdition;
    public Sprite[] mIconSprite;
    /// <summary>
    /// Pairs of ask sprites chosen per road in SetAsk: 0/1 for the bead plate, 2/3 for the big road
    /// and big eye, 4/5 for roach, 6/7 for small.
    /// </summary>
    public Sprite[] mAskSprite;
    /// <summary>
    /// Number of icons in use in each pool during the current draw; the lists below keep every icon
    /// created so far and never remove any.
    /// </summary>
    private byte IconPool_Num;
    public byte IconPool_Bigroad_Num;
    public byte IconPool_BigroadPair_Num;
    public byte IconPool_TiePair_Num;
    private List<GameObject> IconPool = new List<GameObject>();
    public List<GameObject> IconPool_Bigroad = new List<GameObject>();
    public List<GameObject> IconPool_BigroadPair = new List<GameObject>();
    public List<GameObject> IconPool_TiePair = new List<GameObject>();
    public bool isOpen;
    /// <summary>
    /// Holds the ask markers; SetBroad zeroes its alpha and AskShow fades it.
    /// </summary>
    public CanvasGroup Askboard_CanvasGroup;
    /// <summary>
    /// Indexed by RoadType value, like BoardDrawer.
    /// </summary>
    public GameObject[] Ask_Sign;
    public Image[] Ask_SignSprite;
    /// <summary>
    /// Stays set while the ask blink runs, so a second ask is ignored until the blink ends.
    /// </summary>
    private bool AskShowing;

    /// <summary>
    /// Last nonzero cell code per road, read by SetAsk; it keeps the previous call's value when a
    /// board has none.
    /// </summary>
    private byte[] mSprite = new byte[5];

    /// <summary>
    /// Results fed to every road: the stored results plus the hypothetical result at the end.
    /// </summary>
    private List<BacrGameResult> Ask_BacrGameResult_Data = new List<BacrGameResult>();
    /// <summary>
    /// The same list trimmed like the bead plate, so its indices match the bead cells.
    /// </summary>
    private List<BacrGameResult> BeadPlate_Data = new List<BacrGameResult>();
    void Start()
    {
        isOpen = false;//设置主界面UI初始状态
        // The panel starts closed; ShowBroad activates it when opening.
        mTotalEdition.SetActive(false);
    }
    /// <summary>
    /// 设置路单
    /// </summary>
    public void SetBroad()
    {
        int PlayerPairCount = 0;
        int BankkerPairCount = 0;

        List<byte> TieCount = new List<byte>();

        // Each SetBig pass writes the next AskPos slot, so the counter restarts on every refresh.
        Bacr_RoadMapRule.Ask_num = 0;

        Askboard_CanvasGroup.alpha = 0;

        Ask_BacrGameResult_Data.Clear();
        BeadPlate_Data.Clear();
        // The hypothetical result is added first, and the loop inserts each stored result at its
        // own index, pushing it to the end: with three stored results the list becomes r0, r1, r2,
        // hypothetical. Raw 0 is player and raw 3 is banker, as the comment below reads them.
        Ask_BacrGameResult_Data.Add(new BacrGameResult() { Winner = Bacr_RoadMapRule.Playerask ? (byte)0 : (byte)3, PlayerPair = false, BankerPair = false });
        BeadPlate_Data.Add(new BacrGameResult() { Winner = Bacr_RoadMapRule.Playerask ? (byte)0 : (byte)3, PlayerPair = false, BankerPair = false });
        byte[] count = new byte[3];
        for (int i = 0; i < InstanceMaker<Bacr_DataBase>.Instance.BacrGameResult.Count; i++)
        {
            Ask_BacrGameResult_Data.Insert(i, InstanceMaker<Bacr_DataBase>.Instance.BacrGameResult[i]);
            BeadPlate_Data.Insert(i, InstanceMaker<Bacr_DataBase>.Instance.BacrGameResult[i]);   //通过绑定一格数据，应该可以让Icon直接添加上去
            TieCount.Add((byte)InstanceMaker<Bacr_DataBase>.Instance.GetWinner(InstanceMaker<Bacr_DataBase>.Instance.BacrGameResult[i].Winner));

            // Raw winner codes as GetWinner reads them: 0 player, 3 banker, 4 tie. Title slots: 0 banker, 1 player, 2 tie.
            switch (InstanceMaker<Bacr_DataBase>.Instance.BacrGameResult[i].Winner)
            {
                case 4: count[2]++; break; //和
                case 3: count[0]++; break; //庄
                case 0: count[1]++; break; //闲
            }

            if (InstanceMaker<Bacr_DataBase>.Instance.BacrGameResult[i].BankerPair)
            {
                BankkerPairCount++;
            }
            if (InstanceMaker<Bacr_DataBase>.Instance.BacrGameResult[i].PlayerPair)
            {
                PlayerPairCount++;
            }
        }

        //绘制 珠盘路，大路，大眼路，小路，曱甴路
        foreach (Bacr_RoadMapRule.RoadType RoadType in Enum.GetValues(typeof(Bacr_RoadMapRule.RoadType)))
        {
            //设置珠盘路截取
            if (RoadType == Bacr_RoadMapRule.RoadType.Basic)
            {
                // Same trimming as SetRoad's bead plate, so bead icons land on the right cells.
                while (BeadPlate_Data.Count > 60)
                {
                    BeadPlate_Data.RemoveRange(0, 6);
                }
            }
            // Roads are built in enum order: the Big case fills LongDir for the derived roads and
            // AskPos[0], and big eye, small and roach then take AskPos[1], [2] and [3].
            BoardDrawer[(byte)RoadType].SetProp(Bacr_RoadMapRule.SetRoad(RoadType, Ask_BacrGameResult_Data.ToArray()));

            //判断某路单的路单是否为Basic路单（珠盘）
            if (RoadType == Bacr_RoadMapRule.RoadType.Basic)
            {
                SetBasicSign();
            }

            //添加大路的对子和和局处理
            if (RoadType == Bacr_RoadMapRule.RoadType.Big)
            {
                // Must run right after the Big case, while SignList still holds the big road's tie
                // markers, because the next road's SetBig clears it.
                SetBigRoadSign();
            }

            BoardDrawer[(byte)RoadType].GetComponent<Image>().enabled = false;
            BoardDrawer[(byte)RoadType].GetComponent<Image>().enabled = true;
        }
        // count is indexed 0 banker, 1 player, 2 tie, matching TitleText.
        for (var i = 0; i < count.Length; i++)
        {
            TitleText[i].text = count[i].ToString();
        }
        TitleText[3].text = BankkerPairCount.ToString();
        TitleText[4].text = PlayerPairCount.ToString();
        // SetAsk reads AskPos and the boards just set; the pair pass afterwards clears
        // BigRoadPairs for the next refresh.
        SetAsk();
        SetBigRoadPairSign(Bacr_RoadMapRule.BigRoadPairs);

    }

    /// <summary>
    /// 显示与隐藏路单
    /// </summary>
    public void ShowBroad()
    {
        // The panel is activated before opening so the grow animation is visible; closing
        // deactivates it only after the shrink finishes.
        if (isOpen == false)
            mTotalEdition.SetActive(true);
        isOpen = !isOpen;
        // The height animates to 330 when opening or 0 when closing, over 0.3 s at width 1280, and
        // the button is flipped vertically to mirror the state.
        int Sheight = isOpen ? 330 : 0;
        OpenBtn.transform.localScale = new Vector3(1, isOpen ? -1 : 1, 1); 
        Tween tween = mTotalEdition.GetComponent<RectTransform>().DOSizeDelta(new Vector2(1280, Sheight), 0.3f);
        tween.SetEase(Ease.OutQuad);
        tween.OnComplete(() =>
        {
            // The state is checked when the tween completes, so a reopen during the shrink keeps
            // the panel active.
            if (isOpen == false)
            {
                mTotalEdition.SetActive(false);
            }
        });
        tween.Play();
    }

    /// <summary>
    /// 设置简易路单列表
    /// </summary>
    private void SetBasicSign()
    {
        // Each pass restarts the pool from its first icon.
        IconPool_Num = 0;
        for (int i = 0; i < BeadPlate_Data.Count; i++)
        {
            if (BeadPlate_Data[i].BankerPair || BeadPlate_Data[i].PlayerPair) //如果是存在对子。放置对子元素
            {
                Image img = null;

                // Takes the next pool icon and stores its Image in img, creating one when the pool
                // runs out; CreatSign appends, so the new icon sits at IconPool_Num - 1.
                Action S = () =>
                {
                    IconPool_Num++;
                    if (IconPool.Count < IconPool_Num)
                    {
                        CreatSign(Bacr_RoadMapRule.RoadType.Basic);
                    }
                    else
                    {
                        IconPool[IconPool_Num - 1].SetActive(true);
                    }
                    img = IconPool[IconPool_Num - 1].GetComponent<Image>();
                };

                // Here x is the row and y the column: bead i sits at column i / 6 and row i % 6,
                // 54 units apart. For example, i = 7 gives column 1, row 1 and position (-189,
                // 81).
                Action n = () =>
                {
                    int x = i % 6;
                    int y = i / 6;
                    img.transform.localPosition = new Vector3(-243 + 54 * y, 135 - 54 * x);
                    img.SetNativeSize();
                };

                // A bead with both pairs gets two icons on the same cell, banker first.
                if (BeadPlate_Data[i].BankerPair)
                {
                    S();
                    img.sprite = mIconSprite[(byte)BonusIcon.BigRed];
                    n();
                }
                if (BeadPlate_Data[i].PlayerPair)
                {
                    S();
                    img.sprite = mIconSprite[(byte)BonusIcon.BigBule];
                    n();
                }
            }
        }
        //屏蔽不用的SignObj
        for (int i = IconPool_Num; i < IconPool.Count; i++)
        {
            // Hides icons left over from a longer previous draw.
            IconPool[i].SetActive(false);
        }
    }

    /// <summary>
    /// 设置大路和曱甴路列表
    /// </summary>
    private void SetBigRoadSign()
    {
        // Both counters restart; tie icons and their pair icons come from separate pools.
        IconPool_Bigroad_Num = 0;
        IconPool_TiePair_Num = 0;
        //内部需要区分的情况
        for (int i = 0; i < Bacr_RoadMapRule.SignList.Count; i++)
        {
            if (Bacr_RoadMapRule.SignList[i].tienum != 0) //如果为和走势
            {
                if (Bacr_RoadMapRule.SignList[i].BankerPair || Bacr_RoadMapRule.SignList[i].PlayerPair) //如果是存在对子。放置对子元素
                {
                    Image img = null;

                    // Same take-or-create step as in SetBasicSign, using the tie-pair pool.
                    Action S = () =>
                    {
                        IconPool_TiePair_Num++;

                        if (IconPool_TiePair.Count < IconPool_TiePair_Num)
                        {
                            CreatBigRoadPairSign(IconPool_TiePair);
                        }
                        else
                        {
                            IconPool_TiePair[IconPool_TiePair_Num - 1].SetActive(true);
                        }
                        img = IconPool_TiePair[IconPool_TiePair_Num - 1].GetComponent<Image>();
                    };

                    Action n = () =>
                    {
                        // Big-road cells are 27 units apart from origin (-473, 68); for example, x
                        // = 2, y = 1 gives (-419, 41).
                        img.transform.localPosition = new Vector3(-473 + 27 * Bacr_RoadMapRule.SignList[i].x, 68 - 27 * Bacr_RoadMapRule.SignList[i].y);
                        img.SetNativeSize();
                    };

                    if (Bacr_RoadMapRule.SignList[i].BankerPair)
                    {
                        S();
                        img.sprite = mIconSprite[(byte)BonusIcon.BigRed];
                        n();
                    }
                    if (Bacr_RoadMapRule.SignList[i].PlayerPair)
                    {
                        S();
                        img.sprite = mIconSprite[(byte)BonusIcon.BigBule];
                        n();
                    }
                }
                // Each tie marker gets one icon from the big-road pool showing sprite 2 and the
                // run length in its child Text, such as 3 for three ties in a row.
                IconPool_Bigroad_Num++;

                if (IconPool_Bigroad.Count < IconPool_Bigroad_Num)
                {
                    CreatSign(Bacr_RoadMapRule.RoadType.Big);
                }
                else
                {
                    IconPool_Bigroad[IconPool_Bigroad_Num - 1].SetActive(true);
                }

                Image img_tie = IconPool_Bigroad[IconPool_Bigroad_Num - 1].GetComponent<Image>();
                img_tie.sprite = mIconSprite[2];
                img_tie.transform.localPosition = new Vector3(-473 + 27 * Bacr_RoadMapRule.SignList[i].x, 68 - 27 * Bacr_RoadMapRule.SignList[i].y);
                img_tie.SetNativeSize();
                // The sign template must have a child named Text.
                Text text = IconPool_Bigroad[IconPool_Bigroad_Num - 1].transform.Find("Text").GetComponent<Text>();
                Bacr_RoadMapRule.SignInfor a = Bacr_RoadMapRule.SignList[i];
                text.text = a.tienum.ToString();
            }
        }

        //屏蔽不用的SignObj
        for (int i = IconPool_Bigroad_Num; i < IconPool_Bigroad.Count; i++)
        {
            // Hides big-road icons beyond those used in this draw.
            IconPool_Bigroad[i].SetActive(false);
        }
        //屏蔽不用的SignObj
        for (int i = IconPool_TiePair_Num; i < IconPool_TiePair.Count; i++)
        {
            IconPool_TiePair[i].SetActive(false);
        }
    }

    /// <summary>
    /// 生成图标
    /// </summary>
    /// <param name="name"></param>
    public void CreatSign(Bacr_RoadMapRule.RoadType name)
    {
        // Clones the template Group/SignObj under mTotalEdition and parents the copy beside the
        // road's drawer, so its localPosition uses the drawer's parent space.
        GameObject Image = GameObject.Instantiate(mTotalEdition.transform.Find("Group").Find("SignObj").gameObject);
        Image.transform.SetParent(BoardDrawer[(byte)name].transform.parent);
        Image.name = "sign_obj";
        Image.SetActive(true);
        // Only Basic and Big are pooled: bead icons at full scale, big-road icons at half scale.
        switch (name)
        {
            case Bacr_RoadMapRule.RoadType.Basic:
                Image.transform.localScale = new Vector3(1, 1, 1);
                IconPool.Add(Image);
                break;
            case Bacr_RoadMapRule.RoadType.Big:
                Image.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                IconPool_Bigroad.Add(Image);
                break;
        }
    }

    public void AskShow()
    {
        // A yoyo with 3 loops fades from 0 to 1, back to 0 and to 1 again over 1.5 s; on
        // completion it fades out over 0.5 s and only then allows another ask.
        Askboard_CanvasGroup.DOFade(1, 0.5f).SetLoops(3,LoopType.Yoyo).OnComplete(()=>
        {
            Askboard_CanvasGroup.DOFade(0, 0.5f);
            AskShowing = false;
        });
    }

    /// <summary>
    /// 开局问路
    /// </summary>
    public void SetAsk()
    {
        //获取问路icon显示的品种
        for (int var = 0; var < BoardDrawer.Length; var++)
        {
            //获取最底下的数据，得到接下来要刚的东西
            for (int i = BoardDrawer[var].data.Board_list.Length - 1; i > 0; i--)
            {
                // Scans back to the last nonzero cell, which holds the hypothetical result's code
                // on that road; index 0 is never checked.
                if (BoardDrawer[var].data.Board_list[i] != 0)
                {
                    mSprite[var] = BoardDrawer[var].data.Board_list[i];
                    break;
                }
            }

            //重置上一局获取的信号列表
            BoardDrawer[var].Final_count = 0;
        }

        //设置问路UI
        for (int i = 0; i < Ask_Sign.Length; i++)
        {
            // Each marker is reset to the origin and then placed by the road whose RoadType value
            // equals its index.
            Ask_Sign[i].transform.localPosition = new Vector3();
            //统一一个路单做法
            switch ((Bacr_RoadMapRule.RoadType)i)
            {
                case Bacr_RoadMapRule.RoadType.Basic:
                    // The hypothetical bead is the last entry: with 8 entries it is index 7, at
                    // column 1, row 1, position (-675, 82), and Final_count 7.
                    Ask_Sign[i].transform.localPosition = new Vector3(-729 + 54 * ((BeadPlate_Data.Count - 1) / 6), 136 - 54 * ((BeadPlate_Data.Count-1) % 6), 0);
                    Ask_SignSprite[i].sprite = Bacr_RoadMapRule.Playerask == false ? mAskSprite[0] : mAskSprite[1];
                    BoardDrawer[i].Final_count = BeadPlate_Data.Count-1;

                    break;
                case Bacr_RoadMapRule.RoadType.Big:
                    //解决大路的特殊性
                    if (Ask_BacrGameResult_Data.Count == 1)
                    {
                        // With only the hypothetical result, SetBig stored the no-position value
                        // 10000, so the marker goes to the first cell.
                        Bacr_RoadMapRule.AskPos[0].x = 0;
                        Bacr_RoadMapRule.AskPos[0].y = 0;
                    }

                    Ask_Sign[i].transform.localPosition = new Vector3(-204 + 27 * Bacr_RoadMapRule.AskPos[0].x, 150 - 27 * Bacr_RoadMapRule.AskPos[0].y, 0);
                    Ask_SignSprite[i].sprite = Bacr_RoadMapRule.Playerask == false ? mAskSprite[2] : mAskSprite[3];
                    // x * 6 + y is the cell's index in the flattened board SetBig returns; for
                    // example, (3, 2) gives 20.
                    BoardDrawer[i].Final_count = (int)(Bacr_RoadMapRule.AskPos[0].x * 6 + Bacr_RoadMapRule.AskPos[0].y);
                    break;
                case Bacr_RoadMapRule.RoadType.BigEye:

                    // Derived roads use half-size cells of 13.5 units. AskPos slot 1 belongs to
                    // big eye because it is filled by the second SetBig pass.
                    Ask_Sign[i].transform.localPosition = new Vector3(-211 + 13.5f * Bacr_RoadMapRule.AskPos[1].x, -5.4f - 13.5f * Bacr_RoadMapRule.AskPos[1].y, 0);
                    // The sprite depends on whether the road's last code equals ScoreType.Banker,
                    // not on Playerask.
                    Ask_SignSprite[i].sprite = mSprite[2] == (byte)Bacr_RoadMapRule.ScoreType.Banker ? mAskSprite[2] : mAskSprite[3];
                    //解决没有大眼路的情况
                    if (Bacr_RoadMapRule.AskPos[1].x == 10000)
                    {
                        BoardDrawer[i].Final_count = 0;
                    }
                    else
                    {
                        BoardDrawer[i].Final_count = (int)(Bacr_RoadMapRule.AskPos[1].x * 6 + Bacr_RoadMapRule.AskPos[1].y);
                    }

                    break;
                case Bacr_RoadMapRule.RoadType.Roach:

                    // Roach reads AskPos slot 3 and small reads slot 2, following the order
                    // SetRoad builds them rather than the order of these cases.
                    Ask_Sign[i].transform.localPosition = new Vector3(-211 + 13.5f * Bacr_RoadMapRule.AskPos[3].x, -86.5f - 13.5f * Bacr_RoadMapRule.AskPos[3].y, 0);
                    Ask_SignSprite[i].sprite = mSprite[4] == (byte)Bacr_RoadMapRule.ScoreType.Banker ? mAskSprite[4] : mAskSprite[5];
                    //解决没有曱甴路的情况
                    if (Bacr_RoadMapRule.AskPos[3].x == 10000)
                    {
                        BoardDrawer[i].Final_count = 0;
                    }
                    else
                    {
                        BoardDrawer[i].Final_count = (int)(Bacr_RoadMapRule.AskPos[3].x * 6 + Bacr_RoadMapRule.AskPos[3].y);
                    }
                    break;
                case Bacr_RoadMapRule.RoadType.Small:
                    //修正小路问路坐标
                    Ask_Sign[i].transform.localPosition = new Vector3(276 + 13.5f * Bacr_RoadMapRule.AskPos[2].x, -5.5f - 13.5f * Bacr_RoadMapRule.AskPos[2].y, 0);
                    Ask_SignSprite[i].sprite = mSprite[3] == (byte)Bacr_RoadMapRule.ScoreType.Banker ? mAskSprite[6] : mAskSprite[7];
                    //解决没有小路的情况
                    if (Bacr_RoadMapRule.AskPos[2].x == 10000)
                    {
                        BoardDrawer[i].Final_count = 0;
                    }
                    else
                    {
                        BoardDrawer[i].Final_count = (int)(Bacr_RoadMapRule.AskPos[2].x * 6 + Bacr_RoadMapRule.AskPos[2].y);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 问庄
    /// </summary>
    public void BankerAsk()
    {
        // While a blink is running the call is ignored; otherwise every road is rebuilt with a
        // hypothetical banker result and the markers blink.
        if (!AskShowing)
        {
            Bacr_RoadMapRule.Playerask = false;
            SetBroad();
            AskShow();
            AskShowing = true;
        }
    }

    /// <summary>
    /// 问闲
    /// </summary>
    public void PlayerAsk()
    {
        // Same as BankerAsk, with a hypothetical player result.
        if (!AskShowing)
        {
            Bacr_RoadMapRule.Playerask = true;
            SetBroad();
            AskShow();
            AskShowing = true;
        }
    }

    /// <summary>
    /// 设置大路对子
    /// </summary>
    private void SetBigRoadPairSign(List<Bacr_RoadMapRule.SignInfor> List)
    {
        // Draws the pair markers SetBig collected, one icon per entry, since each entry has
        // exactly one pair flag. Afterwards it clears the shared list so the next refresh starts
        // empty.
        IconPool_BigroadPair_Num = 0;
        if (Bacr_RoadMapRule.BigRoadPairs.Count != 0)
        {
            for (int i = 0; i < List.Count; i++)
            {
                Image img = null;

                Action n = () =>
                {
                    IconPool_BigroadPair_Num++;
                    if (IconPool_BigroadPair.Count < IconPool_BigroadPair_Num)
                    {
                        CreatBigRoadPairSign(IconPool_BigroadPair);
                    }
                    else
                    {
                        IconPool_BigroadPair[IconPool_BigroadPair_Num - 1].SetActive(true);
                    }
                    img = IconPool_BigroadPair[IconPool_BigroadPair_Num - 1].GetComponent<Image>();
                };

                if (List[i].BankerPair)
                {
                    n();
                    img.sprite = mIconSprite[(byte)BonusIcon.BigRed];
                }
                if (List[i].PlayerPair)
                {
                    n();
                    img.sprite = mIconSprite[(byte)BonusIcon.BigBule];
                }

                // Same cell-to-position formula as the tie icons.
                img.transform.localPosition = new Vector3(-473 + 27 * List[i].x, 68 - 27 * List[i].y);
                img.SetNativeSize();
            }

            //屏蔽多余的MURLIN
            for (int i = IconPool_BigroadPair_Num; i < IconPool_BigroadPair.Count; i++)
            {
                // Hides pair icons beyond those used in this draw.
                IconPool_BigroadPair[i].SetActive(false);
            }
            Bacr_RoadMapRule.BigRoadPairs.Clear();
        }
        else
        {//屏蔽多余的MURLIN
            // With no pairs, every pair icon is hidden.
            for (int i = IconPool_BigroadPair_Num; i < IconPool_BigroadPair.Count; i++)
            {
                IconPool_BigroadPair[i].SetActive(false);
            }
            Bacr_RoadMapRule.BigRoadPairs.Clear();
        }
    }

    /// <summary>
    /// Clones the template as CreatSign does for the big road, but appends the copy to the given
    /// list; it serves both the pair pool and the tie-pair pool.
    /// </summary>
    public void CreatBigRoadPairSign(List<GameObject>list)
    {
        GameObject Image = GameObject.Instantiate(mTotalEdition.transform.Find("Group").Find("SignObj").gameObject);
        Image.transform.SetParent(BoardDrawer[(byte)Bacr_RoadMapRule.RoadType.Big].transform.parent);
        Image.name = "sign_obj";
        Image.SetActive(true);
        Image.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        list.Add(Image);
    }
}
