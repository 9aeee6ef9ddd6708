/*
 * Manages the baccarat table's chips and the player's bets across five betting areas. A chip click
 * goes through SetBetSelf, which updates Bet_money and totalBet and keeps a per-area list of chip
 * kinds in SelfBet_data; RefleshSelfChip lays those lists out with pooled chip objects placed
 * through BacrArrangement slot lists. BetCheck validates a bet before BetConfirm sends it, and
 * Rcv_BetConfirm stores it so SetLastBet can repeat it. Other players' chips are drawn from counts
 * by RefleshTableChip, and CalculateChip animates payouts and then clears the table on timers.
 * Init must run first because it creates the dictionary keys and the chip pools.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.Linq;
using StringTable_BRITEREXConfig = StringTable_AMFConfig;
using Bacr_BRITEREXConfig = Bacr_AMFConfig;

public class Bacr_Table : MonoBehaviour
{
    #region 籌碼池
    /// <summary>
    /// Sum of the amounts placed this round; SetBetSelf checks it against the balance and CleanBet
    /// resets it to 0.
    /// </summary>
    private int totalBet = 0;

    private BacrMainConsole mBacrMainConsole;
    /// <summary>
    /// Looked up once from the UI manager and cached in mBacrMainConsole.
    /// </summary>
    private BacrMainConsole gameUI
    {

        get
        {
            if (mBacrMainConsole == null)
            {
                mBacrMainConsole = UIManager.instance.GetUI<BacrUI>(true).UIGameObject.GetComponent<BacrMainConsole>();
            }
            return mBacrMainConsole;
        }
    }

    /// <summary>
    /// Chip denominations; a chip's kind is its index here. They must stay ascending because every
    /// greedy breakdown walks this array from the end.
    /// </summary>
    public int[] ChipVaule = { 1000, 10000, 50000, 250000, 500000 };
    /// <summary>
    /// Per-area maximum bet, indexed by the TableArea byte value. For example, Player is 1,000,000
    /// and PlayerPair is 200,000.
    /// </summary>
    public int[] ChipLimit = { 1000000, 200000, 200000, 1000000, 200000 };
    /** Unity席次介面版面區域編號 */
    public enum TableArea : byte
    {
        Player = 0,
        PlayerPair = 1,
        BankerPair = 2,
        Banker = 3,
        Tie = 4,
    };

    /// <summary>
    /// Selects which slot layout GetChipList returns for an area.
    /// </summary>
    public enum ChipPosType : byte
    {
        Self = 0,
        Bet = 1,
        Table = 2,
        Pay = 3
    };
    #endregion

    #region 計算稱號
    private GameObject Chip_original;
    /// <summary>
    /// Index of the publicChipPool chip the next table chip will use; SetChipNumDisplay advances it
    /// and RandomChipPostion resets it.
    /// </summary>
    private int publicNextPool_num = 0;
    /// <summary>
    /// Number of self chips used in the current layout pass; RefleshSelfChip zeroes it and
    /// SetChipNumDisplay increments it.
    /// </summary>
    private int SelfPool_num = 0;
    private delegate void ChipTweenEvent(GameObject obj);
    private static Comparison<Transform> bkm = null;
    /// <summary>
    /// Per-area list of chip kinds (indexes into ChipVaule) that RefleshSelfChip draws; greedy
    /// rebuilds cap it at 30 entries.
    /// </summary>
    private Dictionary<TableArea, List<byte>> SelfBet_data = new Dictionary<TableArea, List<byte>>();
    /// <summary>
    /// Snapshot of SelfBet_data taken on a successful bet, replayed by SetLastBet.
    /// </summary>
    private Dictionary<TableArea, List<byte>> LastSelfBet_data = new Dictionary<TableArea, List<byte>>();
    /// <summary>
    /// Value of the other players' chips drawn on each area; PayTableChip adds it to the player's
    /// bet when paying out.
    /// </summary>
    private Dictionary<TableArea, int> Money_Vaule = new Dictionary<TableArea, int>();
    public Dictionary<TableArea, int> Table_money = new Dictionary<TableArea, int>();

    /// <summary>
    /// Player's current amount per area; Record_Bet holds the amounts of the last confirmed bet.
    /// </summary>
    public Dictionary<TableArea, int> Bet_money = new Dictionary<TableArea, int>();
    public Dictionary<TableArea, int> Record_Bet = new Dictionary<TableArea, int>();
    private List<Bacr_ChipControl> publicChipPool = new List<Bacr_ChipControl>();
    private List<Bacr_ChipControl> selfChipPool = new List<Bacr_ChipControl>();
    #endregion

    #region 初始化相關
    /// <summary>
    /// Fills keys 0 to 4 for the four dictionaries it clears. Record_Bet and Table_money are not
    /// filled here.
    /// </summary>
    public void Init()
    {
        SelfBet_data.Clear();
        Money_Vaule.Clear();
        Bet_money.Clear();
        LastSelfBet_data.Clear();
        for (byte i = 0; i < 5; i++)
        {
            TableArea tab = (TableArea)i;
            Money_Vaule.Add(tab, 0);
            Bet_money.Add(tab, 0);
            LastSelfBet_data.Add(tab, new List<byte>());
            SelfBet_data.Add(tab, new List<byte>());
        }

        // Guards against duplicating chips when Init runs again: the pools are built only once,
        // five chips each, cloned from the child named Chip_Sample.
        if (publicChipPool.Count < 5)
        {
            Chip_original = transform.Find("Chip_Sample").gameObject;
            for (byte i = 0; i < 5; i++)
            {
                publicChipPool.Add(CreateChip(i));
                selfChipPool.Add(CreateChip(i));
            }
        }
    }
    #endregion

    #region 玩家押注控制
    /// <summary>
    /// Non-trial tables reject unverified accounts, and reject accounts below the level requirement
    /// unless they are trial accounts. Then each area that is not zero must reach the table
    /// minimum. For example, with a minimum of 1000, a Player bet of 500 shows a message and
    /// returns false. A total of zero returns false with no message.
    /// </summary>
    public bool BetCheck()
    {      
        if (!Bacr_DataBase.isTrialTable)
        {
            if (!User.instance.userData.Verified)
            {
                gameUI.ShowMessageBox(StringTable_BRITEREXConfig.instance.GetString(1900015));
                return false;
            }
            if (User.instance.userData.Level < MultiCountry_DataConfig.BacrTable_BetLevel() && !User.instance.trialAccount)
            {
                gameUI.ShowMessageBox(StringTable_BRITEREXConfig.instance.GetString(7006011));      //等級不足提示 
                return false;
            }
        }           
        BacrTableSettingInfo TableSettingInfor = gameUI.TableSettingInfor;//設定檔
        int Count = 0;
        foreach (TableArea area in Enum.GetValues(typeof(TableArea)))
        {
            if (Bet_money[area] != 0 && Bet_money[area] < TableSettingInfor.minimizeBetValueInOnePart)
            {
                gameUI.ShowMessageBox(StringTable_BRITEREXConfig.instance.GetString(7006015));
                return false;
            }
            Count += Bet_money[area];
        }
        if (Count == 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Buttons are disabled first. A request is sent only when the table is online, isConfrim is
    /// true and no bet has been sent yet; every other path clears the bet.
    /// </summary>
    public void BetConfirm(bool isConfrim)
    {
        gameUI.SetButtonState(false);
        if (!Bacr_DataBase.offLine)
        {
            if (isConfrim)
            {
                if (!gameUI.alreadyBet)
                {
                    CBacrPlayerBetRequest c2s = new CBacrPlayerBetRequest();
                    c2s.betInfoList = new List<BacrBetInfo>();
                    foreach (TableArea area in Enum.GetValues(typeof(TableArea)))
                    {
                        if (Bet_money[area] != 0)
                        {
                            BacrBetInfo BetInf = new BacrBetInfo { betType = (byte)area, betValue = Bet_money[area] };
                            c2s.betInfoList.Add(BetInf);
                        }
                    }
                    // With no nonzero areas this returns without sending or clearing.
                    if (c2s.betInfoList.Count == 0)
                    {
                        return;
                    }
                    // Setting alreadyBet before sending means a second confirm while waiting
                    // clears the bet instead of sending it again.
                    gameUI.alreadyBet = true;
                    gameUI.SetButtonState(false);
                    // Rcv_BetConfirm receives the server's reply.
                    MessageHandler.instance.send(MessageTypeID.C_BACR_PLAYER_BET_REQUEST, MessageTypeID.S_BACR_PLAYER_BET_RESULT, c2s, Rcv_BetConfirm, null, false, ModuleIDType.GAME_TYPE_ONLY, User.instance.ModuleID, TimeoutState.TIMEOUT_NONE, 0f);
                }
                else
                {
                    CleanBet();
                }
            }
            else
            {
                CleanBet();
            }
        }
        else
        {
            CleanBet();
        }
    }
    /// <summary>
    /// An errorCode of 1 takes the success path. It copies the amounts to Record_Bet, snapshots the
    /// chip kinds for SetLastBet, then rebuilds SelfBet_data greedily from each amount. For
    /// example, 760,000 becomes one 500,000 chip, one 250,000 chip and one 10,000 chip, which is
    /// kinds 4, 3 and 1.
    /// </summary>
    private void Rcv_BetConfirm(object obj)
    {
        SBacrPlayerBetResult sc = obj as SBacrPlayerBetResult;
        if (sc.errorCode == 1)
        {
            // Relies on Bet_money holding exactly the keys 0 to 4, as Init creates them.
            for (int i = 0; i < Bet_money.Count; i++)          //刷新桌面資訊
            {
                Record_Bet[(TableArea)(byte)i] = Bet_money[(TableArea)(byte)i];
                //將下一次押注資料存入紀錄區
                LastSelfBet_data[(TableArea)(byte)i].Clear();
                SelfBet_data[(TableArea)(byte)i].ForEach(s =>
                {
                    LastSelfBet_data[(TableArea)(byte)i].Add(s);
                });

                SelfBet_data[(TableArea)(byte)i].Clear();            //將資料寫入顯示角色籌碼的陣列
                int Value = Bet_money[(TableArea)(byte)i];
                // Largest denomination first. The 30-entry cap drops whatever value remains once
                // the list is full.
                for (int j = ChipVaule.Length - 1; j >= 0; j--)
                {
                    while (Value >= ChipVaule[j] && SelfBet_data[(TableArea)(byte)i].Count < 30)
                    {
                        Value -= ChipVaule[j];
                        SelfBet_data[(TableArea)(byte)i].Add(getBetName(ChipVaule[j]));
                    }
                }
            }
            RefleshSelfChip(ChipPosType.Self);

            // Each active self chip tweens from its Self slot to the slot with the same index in
            // the Bet layout of its area. The area is found by parsing the chip's grandparent name
            // as a TableArea.
            for (int i = 0; i < selfChipPool.Count; i++)
            {
                if (selfChipPool[i].gameObject.activeInHierarchy)
                {
                    GameObject f = selfChipPool[i].gameObject;


                    BacrArrangement arrange = Bacr_BRITEREXConfig.instance.GetChipList((TableArea)Enum.Parse(typeof(TableArea), f.transform.parent.parent.name), ChipPosType.Bet);

                    float x = 0;
                    float y = 0;
					// Subtracts the same fixed offsets that getPostion applies, then takes the
					// difference from the Local_x and Local_y recorded during layout, so the move
					// is relative to where the chip was placed.
					x = arrange.Position[selfChipPool[i].SelfPos].x - 639 - selfChipPool[i].Local_x;
					y = arrange.Position[selfChipPool[i].SelfPos].y - 353 - selfChipPool[i].Local_y;
					
					selfChipPool[i].transform.DOLocalMove(new Vector3(selfChipPool[i].transform.localPosition.x + x, selfChipPool[i].transform.localPosition.y + y), 0.5f);            
                }
            }

            gameUI.alreadyBet = true;
            gameUI.SetWaitingText(true, BacrMainConsole.WaitTextKind.Waiting);
        }
        else
        {
            // On failure the buttons are enabled again, the bet is cleared, and the message is
            // looked up through the error code's string value. A fixed text is used when the
            // lookup returns an empty string.
            gameUI.SetButtonState(true);
            gameUI.alreadyBet = false;
            CleanBet();
            MessageErrorCode e = (MessageErrorCode)sc.errorCode;
            string msg = StringTable_BRITEREXConfig.instance.GetString(int.Parse(CommonFunc.GetStringValue(e)));
            if (msg == string.Empty)
            {
                msg = "押注失敗";
            }
            gameUI.ShowMessageBox(msg);
        }
    }

    /// <summary>
    /// Record_Bet and LastSelfBet_data are left untouched, so the bet can still be repeated after
    /// clearing.
    /// </summary>
    public void CleanBet()
    {
        foreach (TableArea a in Enum.GetValues(typeof(TableArea)))
        {
            Bet_money[a] = 0;
            gameUI.BetNumText[(byte)a].transform.parent.gameObject.SetActive(false);
            SelfBet_data[a].Clear();
        }
        for (int i = 0; i < selfChipPool.Count; i++)
        {
            selfChipPool[i].gameObject.SetActive(false);
        }
        totalBet = 0;
    }

    #endregion

    #region 桌面控制
    /// <summary>
    /// Zeroes the other players' table value, hides every public chip, reshuffles the Table slot
    /// order, then clears the player's bet.
    /// </summary>
    public void CleanTable()
    {
        foreach (TableArea a in Enum.GetValues(typeof(TableArea)))
        {
            Money_Vaule[a] = 0;
        }
        for (int i = 0; i < publicChipPool.Count; i++)
        {
            publicChipPool[i].gameObject.SetActive(false);
        }
        RandomChipPostion();
        CleanBet();
    }

    /// <summary>
    /// Needs all five Record_Bet keys, which a successful Rcv_BetConfirm fills. The total is
    /// compared with TrialCoin on trial tables and with Money otherwise.
    /// </summary>
    public void SetLastBet()
    {
        int Bet_Count = 0;
        for(int i=0;i<5;i++)
        {
            Bet_Count += Record_Bet[(TableArea)(byte)i];
        }

        if (Bet_Count > (Bacr_DataBase.isTrialTable ? User.instance.userData.TrialCoin : User.instance.userData.Money))
        {
            gameUI.ShowMessageBox(StringTable_BRITEREXConfig.instance.GetString(8000153));      //餘額不足
            return;
        }

        CleanBet();                                                     //換局前保存剛剛的內容
        // CleanBet has just zeroed totalBet, so it ends up equal to the restored total. Areas with
        // an amount get their saved chip kinds and a formatted label.
        for (int i = 0; i < Enum.GetValues(typeof(TableArea)).Length; i++)
        {
            Bet_money[(TableArea)(byte)i] = Record_Bet[(TableArea)(byte)i];
            totalBet += Record_Bet[(TableArea)(byte)i];
            if (Bet_money[(TableArea)(byte)i] != 0)
            {
                LastSelfBet_data[(TableArea)(byte)i].ForEach(s =>
                {
                    SelfBet_data[(TableArea)(byte)i].Add(s);
                });
                gameUI.BetNumText[i].text = Bet_money[(TableArea)(byte)i].ToString("N0");                    //名目金額
                gameUI.BetNumText[i].transform.parent.gameObject.SetActive(true);
            }
            else
            {
                SelfBet_data[(TableArea)(byte)i].Clear();            //將資料寫入顯示角色籌碼的陣列
                gameUI.BetNumText[i].transform.parent.gameObject.SetActive(false);
            }
        }
        RefleshSelfChip(ChipPosType.Self);
    }

    /// <summary>
    /// A Level of 0 uses TrialCoin and a Level above 0 uses Money. Any other level leaves nowMoney
    /// at 0, so every chip is refused. The full chip value is checked against the balance even when
    /// clamping would add less.
    /// </summary>
    public void SetBetSelf(TableArea area, byte num)
    {
        decimal nowMoney = 0;
        if (User.instance.userData.Level == 0)
        {
            nowMoney = User.instance.userData.TrialCoin;
        }
        else if (User.instance.userData.Level > 0)
        {
            nowMoney = User.instance.userData.Money;
        }

        if ((totalBet + ChipVaule[num]) > nowMoney)
        {
            gameUI.ShowMessageBox(StringTable_BRITEREXConfig.instance.GetString(8000153));      //餘額不足
            return;
        }

        // Only an area already exactly at its limit is refused here; the amounts above the limit
        // are handled by the clamp below.
        if (Bet_money[area] == ChipLimit[(byte)area])      //額度已滿
        {
            gameUI.ShowMessageBox(StringTable_BRITEREXConfig.instance.GetString(7006016));
            return;
        }

        // 依區域下注金額重建顯示籌碼並刷新
        Action ad = () =>
                {
                    SelfBet_data[area].Clear();            //將資料寫入顯示角色籌碼的陣列
                    int Value = Bet_money[area];
                    for (int j = ChipVaule.Length - 1; j >= 0; j--)
                    {
                        while (Value >= ChipVaule[j] && SelfBet_data[area].Count < 30)
                        {
                            Value -= ChipVaule[j];
                            SelfBet_data[area].Add(getBetName(ChipVaule[j]));
                        }
                    }
                    RefleshSelfChip(ChipPosType.Self);
                };
        // A chip that would push the area past its limit clamps the bet to the limit. totalBet
        // grows by the difference added, and the stack is rebuilt
        // from the clamped amount.
        if (Bet_money[area] + ChipVaule[num] > ChipLimit[(byte)area])
        {
            // For example, PlayerPair at 180,000 plus a 50,000 chip gives 230,000, which is over
            // 200,000. totalBet grows by 20,000, and the stack is rebuilt as four 50,000 chips.
            totalBet += ChipLimit[(byte)area] - Bet_money[area];
            Bet_money[area] = ChipLimit[(byte)area];
            ad();
        }
        else
        {
            Bet_money[area] += ChipVaule[num];
            totalBet += ChipVaule[num];
            // Below 30 entries the clicked kind is simply appended, so the stack keeps click order
            // instead of the greedy breakdown.
            if (SelfBet_data[area].Count < 30)
            {
                SelfBet_data[area].Add(num);
                RefleshSelfChip(ChipPosType.Self);
            }
            else
            {
                ad();
            }
        }
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Play_event_token, false, 0f, 0.8f);
        // The area's amount label is shown the first time its bet becomes nonzero.
        if (Bet_money[area] != 0 && !gameUI.BetNumText[(byte)area].transform.parent.gameObject.activeInHierarchy)
        {
            gameUI.BetNumText[(byte)area].transform.parent.gameObject.SetActive(true);

        }

        // 區域下注
        {
            gameUI.BetNumText[(byte)area].text = Bet_money[area].ToString("N0");                    //名目金額
        }
    }

    /// <summary>
    /// Each area's Table slot order is reshuffled and its cursor rewound. Table chips then start
    /// from the first pool index again.
    /// </summary>
    public void RandomChipPostion()
    {
        BacrArrangement arrange;
        foreach (TableArea i in Enum.GetValues(typeof(TableArea)))
        {
            arrange = Bacr_BRITEREXConfig.instance.GetChipList(i, ChipPosType.Table);
            arrange.RandomPostion();
            arrange.Clear();
        }
        publicNextPool_num = 0;
    }

    /// <summary>
    /// For every area with data, each run of equal consecutive kinds inside a block of 10 becomes
    /// one chip object showing the run's count. Each new block of 10 takes a new slot. Chips that
    /// are not used are hidden at the end.
    /// </summary>
    public void RefleshSelfChip(ChipPosType posType)
    {
        SelfPool_num = 0;
        List<byte> dat;
        GameObject area;
        BacrArrangement arrange;
        foreach (TableArea i in Enum.GetValues(typeof(TableArea)))
        {
            area = transform.Find(i.ToString()).Find("SelfArea").gameObject;
            dat = SelfBet_data[i];
            if (dat.Count == 0)
            {
                continue;
            }
            arrange = Bacr_BRITEREXConfig.instance.GetChipList(i, posType);
            arrange.Clear();
            int ShadowNum = 0;
            for (int j = 0; j < dat.Count; j++)
            {
                // Entries 0, 10 and 20 each advance to a new slot, so up to three slots are used
                // per area.
                if (j % 10 == 0)
                {
                    arrange.Add();
                }           //每十個產生一個新的籌碼層@跳下index

                // The modulo test ends a run at the block boundary, so one chip object never
                // counts across two slots.
                if (dat.Count > j + 1 && dat[j] == dat[j + 1] && ((j + 1) % 10 != 0))      //當分類有重複，且不是該區域的最後一個時
                {
                    ShadowNum++;
                }
                else
                {
                    BacrBetAreaInfo rectPosition = arrange.getPostion(false);
                    int PoolPos = SelfPool_num;
                    // Shadow is the run's first position inside the block; the chip is raised 7.55
                    // per position and only the bottom chip gets a shadow. For example, kinds
                    // 0,0,0,1: at j=2 the count is 3 and Shadow is 0; at j=3 the count is 1 and
                    // Shadow is 3, raised 22.65.
                    int Shadow = (j % 10) - ShadowNum;    //獲得Shadow數量供調整用
                    SetChipNumDisplay(selfChipPool[PoolPos], (byte)(ShadowNum + 1), rectPosition, area, dat[j], ((Shadow == 0) ? true : false), false);
                    selfChipPool[PoolPos].transform.localPosition = new Vector3(selfChipPool[PoolPos].transform.localPosition.x, selfChipPool[PoolPos].transform.localPosition.y + (Shadow * 7.55f));
                    ShadowNum = 0;

                    // The slot index and position are saved so Rcv_BetConfirm can tween this chip
                    // to the matching Bet slot.
                    selfChipPool[PoolPos].SelfPos = (byte)arrange.GetPos;
                    selfChipPool[PoolPos].Local_x = rectPosition.x;
                    selfChipPool[PoolPos].Local_y = rectPosition.y;
                }
            }
        }
        for (int j = SelfPool_num; j < selfChipPool.Count; j++)
        {
            selfChipPool[j].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Rebuilds the player's stacks from per-area amounts given by the caller and lays them out
    /// directly at Bet positions. alreadyBet ends true only if some area is nonzero.
    /// </summary>
    public void GetSelfChip(Dictionary<TableArea, int> data)
    {
        gameUI.alreadyBet = false;
        foreach (TableArea tab in Enum.GetValues(typeof(TableArea)))
        {
            SelfBet_data[tab].Clear();
            if (data[tab] == 0)
            {
                continue;
            }

            gameUI.alreadyBet = true;

            int Value = data[tab];
            for (int i = ChipVaule.Length - 1; i >= 0; i--)
            {
                while (Value >= ChipVaule[i] && SelfBet_data[tab].Count < 30)
                {
                    Value -= ChipVaule[i];
                    SelfBet_data[tab].Add(getBetName(ChipVaule[i]));
                }
            }
        }
        RefleshSelfChip(ChipPosType.Bet);
    }

    /// <summary>
    /// data gives the number of random draws per area. Each draw picks a stack count (the random
    /// index plus 1) and a color from the database tables. A draw with more than one chip never
    /// uses kind 4 and drops to kind 3.
    /// </summary>
    public void RefleshTableChip(Dictionary<TableArea, int> data)
    {
        //初始就把籌碼的數量寫到桌面上
        BacrArrangement arrange;
        foreach (TableArea tab in Enum.GetValues(typeof(TableArea)))
        {
            int Num = data[tab];
            if (Num == 0)
            {
                continue;
            }

            GameObject area = transform.Find(tab.ToString()).Find("PublicArea").gameObject;
            arrange = Bacr_BRITEREXConfig.instance.GetChipList(tab, ChipPosType.Table);
            for (int i = 0; i < Num; i++)
            {
                bool Shadw = true;
                byte ChipNum = (byte)(RandomProbability.Get(InstanceMaker<Bacr_DataBase>.Instance.RandomNum) + 1);
                byte ChipKind = (byte)(RandomProbability.Get(InstanceMaker<Bacr_DataBase>.Instance.RandomColor));
                if (ChipNum > 1)
                {
                    if (ChipKind == 4)
                    {
                        ChipKind--;
                    }
                }
                // The scan stops at the first inactive pool chip, so it only merges with the
                // active chips before it.
                for (int j = 0; j < publicChipPool.Count; j++) //有相同顏色且區域相同時籌碼數疊加
                {
                    if (publicChipPool[j].gameObject.activeInHierarchy == true)
                    {
                        if (publicChipPool[j].ColorKind == ChipKind && tab.ToString() == publicChipPool[j].transform.parent.parent.name)
                        {
                            // Merged stacks hold at most 10. For example, an existing 7 plus a
                            // draw of 5 fills the existing stack to 10 and carries 2 on to the
                            // next match or to a new stack.
                            if ((publicChipPool[j].GetNum() + ChipNum) <= 10)
                            {
                                publicChipPool[j].SetNum((byte)(publicChipPool[j].GetNum() + ChipNum));
                                Shadw = false;
                                Money_Vaule[tab] += ChipNum * ChipVaule[ChipKind];
                                break;
                            }
                            else
                            {
                                ChipNum -= (byte)(10 - publicChipPool[j].GetNum());
                                publicChipPool[j].SetNum(10);
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                if (Shadw)
                {
                    // A new stack needs a free Table slot. Otherwise the draw is dropped, and its
                    // value is not added to Money_Vaule.
                    if (arrange.GetPos < arrange.Length - 1)   //是否還有放位置
                    {
                        arrange.Add();
                        SetChipNumDisplay(publicChipPool[publicNextPool_num], ChipNum, arrange.getPostion(false), area, ChipKind, true, true);
                        Money_Vaule[tab] += ChipNum * ChipVaule[ChipKind];
                        ReStateLayer();         //重新依照Y軸排序階層關係
                    }
                }
            }
        }
    }

    /// <summary>
    /// The winning areas are the pair flags plus Winner. Each winner adds its payout, tweens to
    /// calculatePos, then runs PayTableChip. All areas then slide on X, winners after 5 s and
    /// losers at once with their labels hidden.
    /// </summary>
    public void CalculateChip(BacrGameResult sorce)
    {
        int WinnerMoney = 0;
        // Sized Tie+1, which is 5, and indexed by the TableArea values.
        bool[] Banker_Pair_Win = new bool[(int)TableArea.Tie + 1];

        if (sorce.BankerPair)
        {
            Banker_Pair_Win[(int)TableArea.BankerPair] = true;
        }
        if (sorce.PlayerPair)
        {
            Banker_Pair_Win[(int)TableArea.PlayerPair] = true;
        }
        Banker_Pair_Win[(int)sorce.Winner] = true;
        float delayTime = 0;

        for(int i=0;i<Banker_Pair_Win.Length;i++)
        {
            TableArea tab = (TableArea)(byte)i;
            float XPos= 0f;
            switch(tab)
            {
                case TableArea.Banker:
                    XPos = 450;
                    break;
                case TableArea.Tie:
                    XPos = 950;
                    break;
                case TableArea.BankerPair:
                    XPos = 700;
                    break;
                case TableArea.Player:
                    XPos = -560;
                    break;
                case TableArea.PlayerPair:
                    XPos = -660;
                    break;
            }
            Transform area = gameObject.transform.Find(tab.ToString());
            if (Banker_Pair_Win[i])
            {
                // The cast truncates. For example, a 10,000 bet at odds of 1.95 would give 19,500.
                WinnerMoney += (int)(Bet_money[tab] * InstanceMaker<Bacr_DataBase>.Instance.Odds[i]);
                area.DOLocalMove(new Vector3(InstanceMaker<Bacr_DataBase>.Instance.calculatePos[i].x, InstanceMaker<Bacr_DataBase>.Instance.calculatePos[i].y, 0), 1f).SetDelay(0.5f).SetEase(Ease.OutCubic).OnComplete(() =>       //籌碼飛出
                {
                    PayTableChip(tab);                                  //籌碼彈入
                });
                delayTime = 5f;
            }
            else
            {
                gameUI.BetNumText[i].transform.parent.gameObject.SetActive(false);
                delayTime = 0f;
            }
            area.DOLocalMoveX(XPos, 1f).SetDelay(delayTime).SetEase(Ease.OutCubic);      //隱藏區域字樣           
        }

        // At 4.5 s the win amount is shown if nonzero; otherwise unused assets are unloaded and a
        // garbage collection runs.
        new InvokeCoroutine(gameUI, 4.5f, () => // 延遲 4.5 秒   
        {
            BacrUI.BacrLog("獲勝金額:" + WinnerMoney);
            if (WinnerMoney != 0)
            {
                AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Play_event_win, false, 0f, 0.8f);
                gameUI.WinnerMoney.text = WinnerMoney.ToString();
                gameUI.JPWin.gameObject.SetActive(true);
            }
            else
            {
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
            }
            gameUI.SetWaitingText(WinnerMoney == 0, BacrMainConsole.WaitTextKind.Score);  //顯示遊戲結果字樣

        });
        // At 7 s the table is cleared and the areas moved back. The stored ServerCloseIdle
        // callback is taken and nulled before it is invoked, so it runs once.
        new InvokeCoroutine(gameUI, 7f, () => // 延遲 7 秒
        {
            gameUI.JPWin.gameObject.SetActive(false);
            CleanTable();
            ResetTablePostion();
            if (gameUI.ServerCloseIdle != null)
            {
                Action onClose = gameUI.ServerCloseIdle;
                gameUI.ServerCloseIdle = null;
                onClose();
            }
        });
    }

    /// <summary>
    /// Pays the other players' value plus the player's bet, times the area's odds. The amount is
    /// split into denominations from largest to smallest, with stacks of at most 10 placed in the
    /// Pay slots while slots remain. Any remainder below 1000 is not drawn.
    /// </summary>
    public void PayTableChip(TableArea tab)
    {
        int Value = 0;

        Value = (int)(((Money_Vaule[tab] + Bet_money[tab]) * InstanceMaker<Bacr_DataBase>.Instance.Odds[(byte)tab]));
        if (Value == 0)
        {
            return;
        }
        // Each chip is moved out by the area's FlyInPos offset and tweened back to its laid-out
        // position over 0.5 s.
        Action<Bacr_ChipControl> FlyIn = (Bacr_ChipControl chip) =>
        {
            Vector3 StartPosition = chip.transform.localPosition + new Vector3(InstanceMaker<Bacr_DataBase>.Instance.FlyInPos[(byte)tab].x, InstanceMaker<Bacr_DataBase>.Instance.FlyInPos[(byte)tab].y, 0);
            chip.transform.localPosition = StartPosition;
            Vector3 EndPosition = chip.transform.localPosition - new Vector3(InstanceMaker<Bacr_DataBase>.Instance.FlyInPos[(byte)tab].x, InstanceMaker<Bacr_DataBase>.Instance.FlyInPos[(byte)tab].y, 0);
            chip.transform.DOLocalMove(EndPosition, 0.5f);
        };                        //玩家飛入的函數
        GameObject area = gameObject.transform.Find(tab.ToString()).Find("PublicArea").gameObject;
        BacrArrangement arrange = Bacr_BRITEREXConfig.instance.GetChipList(tab,ChipPosType.Pay);
        arrange.Clear();
        for (int i = ChipVaule.Length - 1; i >= 0; i--)
        {
            int Number = 0;
            while (Value >= ChipVaule[i])
            {
                Number++;
                Value -= ChipVaule[i];
            }
            if (Number <= 10)
            {
                if (Number > 0 && (!arrange.isMax()))
                {
                    arrange.Add();
                    FlyIn(SetChipNumDisplay(publicChipPool[publicNextPool_num], (byte)Number, arrange.getPostion(false), area, getBetName(ChipVaule[i]), true, true));
                }
            }
            else
            {
                // For example, a count of 23 gives two stacks of 10 and one stack of 3.
                int ChipNum = Number / 10;
                int ChipOver = Number - ChipNum * 10;
                for (int j = 0; j < ChipNum; j++)
                {
                    if (!arrange.isMax())
                    {
                        arrange.Add();
                        FlyIn(SetChipNumDisplay(publicChipPool[publicNextPool_num], 10, arrange.getPostion(false), area, getBetName(ChipVaule[i]), true, true));
                    }
                }
                if (ChipOver > 0 && (!arrange.isMax()))
                {
                    arrange.Add();
                    FlyIn(SetChipNumDisplay(publicChipPool[publicNextPool_num], (byte)ChipOver, arrange.getPostion(false), area, getBetName(ChipVaule[i]), true, true));
                }
            }
        }
        ReStateLayer();         //重新依照Y軸排序階層關係
    }

    /// <summary>
    /// Only areas whose X is no longer 0, such as those CalculateChip slid out, are reset. Their
    /// bet data and label are cleared, every chip beneath them is hidden, and the area snaps back
    /// to the origin.
    /// </summary>
    public void ResetTablePostion()
    {
        for (int i = 0; i < 5; i++)    //把區域位置歸0
        {
            Transform tab = gameObject.transform.Find(((TableArea)(byte)i).ToString());
            if (tab.transform.localPosition.x != 0)
            {
                SelfBet_data[(TableArea)(byte)i].Clear();           //清除該區域的押注名稱顯示
                gameUI.BetNumText[i].transform.parent.gameObject.SetActive(false);

                Bacr_ChipControl[] Chip_Items = tab.GetComponentsInChildren<Bacr_ChipControl>();             //清除所有該區域的押注籌碼
                foreach (Bacr_ChipControl chip in Chip_Items)
                {
                    chip.gameObject.SetActive(false);
                }
                tab.transform.localPosition = new Vector3(0, 0, 0);
            }
        }
    }

    /// <summary>
    /// Scans from the end and returns the last index above 0 whose threshold is at least vaule, or
    /// 0 otherwise. For example, thresholds 0.1, 0.5 and 0.9 with vaule 0.3 return 2.
    /// </summary>
    private int GetRandomNum(float[] arry, double vaule)
    {
        for (int i = arry.Length - 1; i > 0; i--)
        {
            if (vaule <= arry[i])
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Active public chips are sorted by local Y ascending and each is moved to the first sibling
    /// position in turn. The highest chip therefore ends up first and is drawn behind the lower
    /// ones.
    /// </summary>
    private void ReStateLayer()
    {
        List<Transform> k = new List<Transform>();
        foreach (TableArea i in Enum.GetValues(typeof(TableArea)))
        {
            Transform CompareArea = gameObject.transform.Find(i.ToString()).Find("PublicArea");
            for (int j = 0; j < CompareArea.childCount; j++)
            {
                if (CompareArea.GetChild(j).gameObject.activeInHierarchy == true)
                {
                    k.Add(CompareArea.GetChild(j));
                }
            }
            k.Sort((Transform x, Transform y) => { return x.localPosition.y.CompareTo(y.localPosition.y); });
            for (int t = 0; t < k.Count; t++)
            {
                k[t].transform.SetAsFirstSibling();
            }
        }
    }

    private void SetBetStateVaule(int pos, int kind, int num)
    {
        for (int i = 0; i < num; i++)
        {
            SelfBet_data[(TableArea)(byte)i].Add((byte)kind);
        }
    }

    /// <summary>
    /// Places the chip under the area, scales it from pos.scale, where 100 means 1, and sets its
    /// count, kind, sprites and shadow. It then prepares the next pool chip: for table chips it
    /// picks an inactive public chip or grows the pool, and for self chips it advances
    /// SelfPool_num.
    /// </summary>
    private Bacr_ChipControl SetChipNumDisplay(Bacr_ChipControl chip, byte num, BacrBetAreaInfo pos, GameObject area, byte kind, bool shadow, bool isTable)
    {
        chip.transform.SetParent(area.transform);
        chip.transform.localScale = new Vector3(pos.scale / 100, pos.scale / 100, 1);
        chip.transform.localPosition = new Vector3(pos.x, pos.y);
        chip.transform.gameObject.SetActive(true);

        chip.SetNum(num);
        chip.ColorKind = kind;
        chip.SetSprite(gameUI.ChipHead[kind], gameUI.ChipBody[kind]);
        chip.SetShadow(shadow);

        if (isTable)
        {
            bool isGetChipPool = false;
            for (int i = publicChipPool.Count - 1; i > 0; i--)    //從池底開始搜索未啟用的籌碼
            {
                if (publicChipPool[i].gameObject.activeInHierarchy == false)
                {
                    publicNextPool_num = i;
                    isGetChipPool = true;
                }
            }
            if (!isGetChipPool)
            {
                publicChipPool.Add(CreateChip(publicChipPool.Count));
                publicNextPool_num = publicChipPool.Count - 1;
            }
        }
        else
        {
            SelfPool_num++;
            // For example, with a pool of 5, reaching index 4 adds a sixth chip, so index
            // SelfPool_num still exists on the next call.
            if (SelfPool_num == selfChipPool.Count - 1)
            {
                selfChipPool.Add(CreateChip(selfChipPool.Count));
            }
        }
        return chip;
    }

    /// <summary>
    /// Clones the sample under the sample's own parent, named by its index and left inactive until
    /// SetChipNumDisplay shows it.
    /// </summary>
    private Bacr_ChipControl CreateChip(int i)
    {
        GameObject temp = GameObject.Instantiate(Chip_original.gameObject);
        temp.transform.SetParent(Chip_original.transform.parent);
        temp.transform.localScale = new Vector3(1, 1, 1);
        temp.transform.localPosition = new Vector3(0, 0, 0);
        temp.name = i.ToString();
        temp.SetActive(false);
        return temp.transform.GetComponent<Bacr_ChipControl>();
    }


    /// <summary>
    /// Maps a denomination to its chip kind; a value not in ChipVaule returns 0, the 1000 chip.
    /// </summary>
    private byte getBetName(int value)
    {
        for (byte i = 0; i < ChipVaule.Length; i++)
        {
            if (ChipVaule[i] == value)
            {
                return i;
            }
        }
        return 0;
    }

    #endregion
}

/// <summary>
/// Ordered slot list with a cursor that starts at -1. Add must run before getPostion, since
/// getPostion reads the slot at the cursor.
/// </summary>
public class BacrArrangement
{
    public BacrBetAreaInfo[] Position;
    private BacrBetAreaInfo[] RandomPos;

    private int now_pos = -1;

    public byte Length
    {
        get
        {
            return (byte)Position.Length;
        }
    }

    /// <summary>
    /// Also true when Position is empty, because -1 &gt;= -1.
    /// </summary>
    public bool isMax()
    {
        if (now_pos >= Position.Length - 1)
        {
            return true;
        }
        return false;
    }

    public int GetPos
    {
        get
        {
            return now_pos;
        }
    }

    /// <summary>
    /// Returns the slot with fixed offsets subtracted from its coordinates; Rcv_BetConfirm
    /// subtracts the same offsets. Calling this before any Add reads index -1.
    /// </summary>
    public BacrBetAreaInfo getPostion(bool isRandom)
    {
        if (isRandom)
        {
            return new BacrBetAreaInfo { x = RandomPos[now_pos].x - 639, y = RandomPos[now_pos].y - 353, scale = RandomPos[now_pos].scale };
        }
        else
        {
            return new BacrBetAreaInfo { x = Position[now_pos].x - 639, y = Position[now_pos].y - 353, scale = Position[now_pos].scale };
        }
    }
    /// <summary>
    /// Stops at the last slot, so callers that add more times than there are slots keep reusing the
    /// last one.
    /// </summary>
    public void Add()
    {
        if (now_pos >= Position.Length - 1)
        {
            return;
        }
        now_pos += 1;
    }

    public void Clear()
    {
        now_pos = -1;
    }

    /// <summary>
    /// Fisher-Yates shuffle. RandomPos refers to the same array as Position, so Position itself is
    /// reordered, and getPostion(false) then reads the new order.
    /// </summary>
    public void RandomPostion()
    {
        RandomPos = Position;
        int len = RandomPos.Length;
        System.Random rd = new System.Random();
        int j;
        BacrBetAreaInfo temp;
        for (int i = 0; i < len - 1; i++)
        {
            j = rd.Next(i, len);
            if (i == j) continue;
            temp = RandomPos[i];
            RandomPos[i] = RandomPos[j];
            RandomPos[j] = temp;
        }
    }
}
