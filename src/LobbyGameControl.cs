/*
 * Builds the lobby's game entry buttons under this object from a list of hall type records, and
 * sends a click on one of them into that game. Init rebuilds the buttons only when the list
 * differs from the records it has kept. A click may first download and check an asset bundle
 * manifest. OpenChoiceProcessUI then stores the game name in User.instance.GameName and loads the
 * shared bundle, and onFinishShareDL reads that name to pick how the game is entered. A static
 * action queue, which Init empties on every rebuild, is shared by all instances and run one step
 * at a time through NextDownLoad.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class LobbyGameControl : MonoBehaviour {
	public Sprite[] spriteBox;
    public const string BTN_OPEN = "LobbyGameBtn_";
    
    /// <summary>
    /// Static, so every instance enqueues into and drains this one queue.
    /// </summary>
    static Queue<Action> m_DownLoadQueue = new Queue<Action>();
    /// <summary>
    /// Set true when NextDownLoad runs a callback and false when it finds the queue empty.
    /// </summary>
    public static bool isNextDownload = false;
    
    /// <summary>
    /// Kept only to compare its count with the next list given to Init.
    /// </summary>
    private List<SHallTypeData> TempList = null;

    /// <summary>
    /// Keyed by game type, so a first list holding the same game type twice makes Dictionary.Add
    /// throw.
    /// </summary>
    Dictionary<string, SHallTypeData> HallTypeDataDic = new Dictionary<string, SHallTypeData>();

    /// <summary>
    /// The first call, or any call while the dictionary is still empty, always rebuilds. A later
    /// call rebuilds only when the count changed, CompareLists finds a difference, or ForceUpdate
    /// is set with an empty list, which clears all buttons.
    /// </summary>
    public void Init(List<SHallTypeData> list, bool ForceUpdate = false)
    {
        if (HallTypeDataDic.Count == 0)
        {
            TempList = list;
            for (int i = 0; i < list.Count; i++)
            {
                HallTypeDataDic.Add(list[i].getGameType(), list[i]);
            }
        }
        else
        {
            //if 房源大小不同直接更新
            if (TempList.Count != list.Count)
            {
                // After clearing, CompareLists treats each entry as new and returns false, so any
                // non-empty list of a new size is rebuilt.
                HallTypeDataDic.Clear();
                TempList = list;
            }

            //if 資料比較不同更新 / 如果是強制檢查就不判斷
            if (CompareLists(list) && !(ForceUpdate && list.Count == 0))
            {
                return;
            }
        }

        //重刷 清除下載佇列
        m_DownLoadQueue.Clear();
        GameObject _lobby_Game = null;
        //讀取遊戲大廳圖標預製體
        if (!MainStageUI.isNewUIUX)
        {
            _lobby_Game = ResourceCenter.instance.getResource("Lobby_Game", ".prefab", "Prefabs/UI/") as GameObject;
        }
        else
        {
            _lobby_Game = ResourceCenter.instance.getResource("Lobby_Game_2", ".prefab", "Prefabs/UI/") as GameObject;
        }

        //清除就有的物件子物件
        if (this.transform.childCount > 0)
        {
            // Destroy only takes effect at the end of the frame, so the child indexes stay valid
            // while ClearObj loops over them.
            this.ClearObj();
        }

        //显示数量统计
        int gameObjNum = 0;
        //製作遊戲入口
        for (int i = 0; i < list.Count; i++)
        {
            //判斷是否開啟
            if (!list[i].isOpen())
            {
                continue;
            }

            // Only open games are counted, and this count alone sets the container width below.
            gameObjNum++;//显示数量统计

            GameObject obj_LobbyGame = Instantiate(_lobby_Game) as GameObject;
            // The game type becomes the object name, which is also the key in
            // ActiveAdsController.gameBtnDic.
            obj_LobbyGame.name = list[i].getGameType();
            obj_LobbyGame.GetComponent<RectTransform>().SetParent(this.transform, false);
            obj_LobbyGame.GetComponent<RectTransform>().localScale = Vector3.one;

           

            LobbyGameStatus lobbyGameStatus = LobbyGameStatus.NONE;
            // An icon of 0 gives COMINGSOON and 1 gives MAINTAIN. With icon 2 the tip picks the
            // status: 1 NEW, 2 HOT, 3 RECOMMEND, 4 ACTIVITY. Any other icon or tip leaves NONE.
            switch (list[i].getIcon())
            {
                case 0:
                    lobbyGameStatus = LobbyGameStatus.COMINGSOON;
                    break;
                case 1:
                    lobbyGameStatus = LobbyGameStatus.MAINTAIN;
                    break;
                case 2:
                    switch (list[i].getTip())
                    {
                        case 1:
                            lobbyGameStatus = LobbyGameStatus.NEW;
                            break;
                        case 2:
                            lobbyGameStatus = LobbyGameStatus.HOT;
                            break;
                        case 3:
                            lobbyGameStatus = LobbyGameStatus.RECOMMEND;
                            break;
                        case 4:
                            lobbyGameStatus = LobbyGameStatus.ACTIVITY;
                            break;
                    }
                    break;
                default:
                    break;
            }

            LobbyGame obj_LobbyGame_Comp = obj_LobbyGame.GetComponent<LobbyGame>();

            //设置遊戲大廳圖標样式
            obj_LobbyGame_Comp.SetLobbyGame(list[i].getGameType(), lobbyGameStatus, list[i].getIcon() == 2);

            // An activity timer is given only when the user's settings hold an entry for this game
            // type.
            if (User.instance.GameActivitySettings.ContainsKey(list[i].getGameType()))
            {
                obj_LobbyGame_Comp.setTimerDic(User.instance.GameActivitySettings[list[i].getGameType()]);
            }

            //設定點擊入該牌桌
            obj_LobbyGame_Comp.m_GameUIName = list[i].getGameType();

            #region

            // Worked out once per button and captured by the click closure; a game type that isn't
            // an AssetBundleSource name yields the string for NONE.
            string ab_Name = CommonFunc.GetStringValue(GetAeestBundleType(list[i].getGameType()));
            obj_LobbyGame_Comp.SetBtnLisent(() =>
            {
                // In asset bundle mode, a bundle not yet marked newest first runs the manifest
                // download and check coroutine on this component, and the game opens from its
                // callback.
                if (UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.ASSET_BUNDLE
                    && !AssetBundleManger.AssetBundleIsNewest.ContainsKey(ab_Name))
                {
                    StartCoroutine(AssetBundleManger.DownloadMainfastAndCheck(ab_Name, () =>
                                    {
                                        OpenChoiceProcessUI(obj_LobbyGame_Comp);
                                    }));
                }
                else
                {
                    OpenChoiceProcessUI(obj_LobbyGame_Comp); //選擇平台
                }
            });
            
            // Overwriting instead of calling Add lets repeated rebuilds with the same names
            // replace old references without throwing.
            if(!ActiveAdsController.gameBtnDic.ContainsKey(obj_LobbyGame.name))
                ActiveAdsController.gameBtnDic.Add(obj_LobbyGame.name, obj_LobbyGame);
            else
            {
                ActiveAdsController.gameBtnDic[obj_LobbyGame.name] = obj_LobbyGame;
            }
            #endregion
        }

        //遊戲筐父物件大小調整  遊戲大廳2.0的圖標水平方向滾動暫時解決方案。
        if (gameObjNum > 8)
        {
            // Icons sit two per column, so tempVal rounds the count up to whole columns. For 11
            // open games that is 5 + 1 = 6 columns: the new UI width is 15 + 282 × 6 = 1707, and
            // the old UI adds 80 to give 1787.
            int tempVal = gameObjNum / 2 + gameObjNum % 2;
            if (MainStageUI.isNewUIUX)
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(15 + 282 * tempVal, gameObject.GetComponent<RectTransform>().sizeDelta.y);
            }
            else
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(15 + 282 * tempVal + 80, gameObject.GetComponent<RectTransform>().sizeDelta.y);
            }
        }
        else
        {
            // With 8 or fewer games only the new UI is resized, for example 5 games give 3 columns
            // and a width of 846; the old UI keeps its current width.
            int tempVal = gameObjNum / 2 + gameObjNum % 2;
            if (MainStageUI.isNewUIUX)
            {
                gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2( 282 * tempVal, gameObject.GetComponent<RectTransform>().sizeDelta.y);
            }
        }
    }

    public void ClearObj()
    {
        for (var i = 0; i < this.transform.childCount; i++)
        {
            Destroy(this.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Returns true only if every entry in list is already present with the same game type, open
    /// flag, icon, open time and tip. Keys held in the dictionary but missing from list don't
    /// affect the result.
    /// </summary>
    bool CompareLists(List<SHallTypeData> list)
    {
        bool isSame = true;
        for (int i = 0; i < list.Count; i++)
        {
            if (HallTypeDataDic.ContainsKey(list[i].getGameType()))
            {
                var OldData = HallTypeDataDic[list[i].getGameType()];
                if (OldData.getGameType() != list[i].getGameType() ||
                    OldData.isOpen() != list[i].isOpen() ||
                    OldData.getIcon() != list[i].getIcon() ||
                    OldData.getOpenTime() != list[i].getOpenTime() ||
                    OldData.getTip() != list[i].getTip()
                    )
                {
                    isSame = false;
                    HallTypeDataDic[list[i].getGameType()] = list[i];
                }
            }
            else
            {
                HallTypeDataDic.Add(list[i].getGameType(), list[i]);
                isSame = false;
            }
        }
        return isSame;
    }

    /// <summary>
    /// GameName is set before the interactable check, so a click on a disabled button still changes
    /// it. The lobby is hidden only once the click goes through.
    /// </summary>
    public static void OpenChoiceProcessUI(LobbyGame lg)
    {
		if(lg == null)return;
        if(AssetBundleManger.isOfflineDownLoad)
		{
			UIManager.instance.GetUI<MessageLineUI>(true).MessagLineShow(StringTable_AMFConfig.instance.GetString(8000244),true);
			return;
		}
        User.instance.GameName = lg.m_GameUIName;

        if (!lg.m_EnterBtn.interactable)
        {
            return;
        }
        UIManager.instance.GetUI<MainStageUI>(true).SetLobbyUIVisible(false);

        // The shared bundle SHARE01 must be in cache before any game is entered, so
        // onFinishShareDL waits for its load when it is missing.
        if (UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.ASSET_BUNDLE && !ResourceCenter.instance.isResourceInCache(CommonFunc.GetStringValue(AssetBundleSource.SHARE01)))
        {
            ResourceCenter.instance.LoadABResource(
                AssetBundleSource.SHARE01,
                (object obj) => { onFinishShareDL(lg); });
        }
        else
        {
            onFinishShareDL(lg);
        }
    }

    /// <summary>
    /// 取得遊戲icon
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public Sprite GetSprite(string name)
    {
        // Matches a sprite named "@" plus name, so "MGDH" finds "@MGDH". Null slots are skipped,
        // the first match wins, and null comes back when nothing matches.
        for (int i = 0; i < spriteBox.Length; i++)
        {
            if (spriteBox[i] != null)
            if (spriteBox[i].name == "@" + name)
            {
                return spriteBox[i];
            }
        }
        return null;
    }

    public static void onFinishShareDL(LobbyGame lg)
    {
        // Branches on User.instance.GameName rather than on lg, so it depends on
        // OpenChoiceProcessUI having set that name first.
        if (User.instance.GameName == "BACR")
        {
            User.instance.NeedKeepSeat = false;
            if (Bacr_DataBase.offLine)
            {
                UIManager.instance.GetUI<BacrUI>(true).ShowUI();
            }
            else
            {
                InstanceMaker<Bacr_DataBase>.Instance.GetTableList(false);
            }
        }
        else if (lg.m_Is3D)
        {
            PreloadManager.LoadSceneToSceneGame("3D");
        }
        else
        {
            // MGDH is downloaded and then loaded before entry only in asset bundle mode and only
            // when its bundle isn't in the table yet. NeedKeepSeat is set just before entry on
            // both paths.
            if (User.instance.GameName == "MGDH" && !ResourceCenter.assetBundleTable.ContainsKey(AssetBundleSource.MGDH) && UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.ASSET_BUNDLE)
            {
                InstanceMaker<AssetBundleManger>.Instance.DownloadAssetBundle(
                        AssetBundleSource.MGDH,
                        (ob) =>
                        {
                            ResourceCenter.instance.LoadABResource(
                                AssetBundleSource.MGDH,
                                (o) =>
                                {
                                    User.instance.NeedKeepSeat = true;
                                    InstanceMaker<LobbyToGameManager>.Instance.Get(User.instance.GameName).In();
                                });
                        }, true);
            }
            else
            {
                User.instance.NeedKeepSeat = true;
                InstanceMaker<LobbyToGameManager>.Instance.Get(User.instance.GameName).In();
            }
        }
    }
    static public AssetBundleSource GetAeestBundleType(string GameType)
    {
        try
        {
            // The parse ignores case, and any failure, such as an unknown name, is logged and
            // mapped to NONE.
            return (AssetBundleSource)System.Enum.Parse(typeof(AssetBundleSource), GameType, true);
        }
        catch (Exception)
        {
            Debuger.Log(GameType + " >>該AB不存在");
            return AssetBundleSource.NONE;
        }
    }

    public static bool CheckDownLoading()
    {
        return AssetBundleManger.isDownLoading;
    }

    //佇列重載資源
    public static void AddDownLoadQueue(Action ac)
    {
        // Queued actions are lost when Init rebuilds, since it empties the queue.
        m_DownLoadQueue.Enqueue(ac);
    }

    //檢查是否還有重載資源
    public static int CheckDLQueueCnt()
    {
        return m_DownLoadQueue.Count;
    }

    //執行一次重載資源
    public static void NextDownLoad()
    {
        // Each call runs at most one queued action, so the caller must call again to go on. A null
        // entry is dequeued and dropped, and isNextDownload keeps its value.
        if (m_DownLoadQueue.Count <= 0)
        {
            isNextDownload = false;
            return;
        }

        Action callback = m_DownLoadQueue.Dequeue();
        if (callback != null)
        {
            isNextDownload = true;
            callback();
            return;
        }
    }
}
