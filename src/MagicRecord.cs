/*
 * Keeps and shows a seven-day record panel. The left side holds the unopen list, with today's
 * value first, and the right side holds per-day bonus count, spins, total bet and payout. A full
 * record comes from a server request run through Series.InvokeSeries as a send step followed by an
 * analyze step. A single spin result is merged into a kept record by OneUpdateDataAndShow, which
 * either adds a new front entry or overwrites the front entry. Record_OneDataUpdate redraws the
 * panel only if it is already open. Opening the panel registers the Esc and H hotkeys, and closing
 * it removes them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MagicRecord : UIBase
{
    private GameObject GoExit;
    private Button BtnExit;
    private Transform thisUI;
    /// <summary>
    /// Header texts B1 and B3, found in init and rewritten by TableTextSet.
    /// </summary>
    private Text mUpTable_NoBonus;
    private Text mUpTable_Bonus;

    public MagicRecord()
        : base(Layer.Second)
    {
    }

    /// <summary>
    /// (第一版本)更新一筆資料
    /// </summary>
    /// <param name="newRes"></param>
    /// <param name="res"></param>
    /// <typeparam name="_DayHistory"></typeparam>
    /// <returns></returns>
    static private IHistoryDataResponse OneUpdateDataAndShow<_DayHistory>(IHistoryDataResponse newRes, IHistoryDataResponse res)
        where _DayHistory : ISlotHistory
    {
        // Free-player accounts get the kept record back unchanged, so their spins never alter it.
        if(User.instance.userData.IsFreePlayer()){
            Debuger.Log("體驗會員不影響紀錄");
            return res;
        }
        
        // A missing new result or kept record returns res as given, which is null in the second
        // case.
        if(newRes == null){
            Debuger.LogError("新開獎紀錄無資料");   
            return res;
        }

        if(res == null){
            Debuger.LogError("開獎紀錄無資料");
            return res;
        }
        
        // Casting to List<_DayHistory> throws InvalidCastException if a response holds a list of
        // another element type. This happens outside the try block below.
        List<_DayHistory> newHistory = (List<_DayHistory>)newRes.getHistory();
        List<int> newUnOpen = newRes.getUnopen();

        List<_DayHistory> oldHistory = (List<_DayHistory>)res.getHistory();
        List<int> oldUnOpen = res.getUnopen();

        //Unopen List
        if(oldUnOpen.Count > 0)
        {
            // The front values are compared. A new value that is not greater than the kept one is
            // inserted as a new front entry; a greater one overwrites the front. Example: kept
            // [12,5], new 3 gives [3,12,5], while new 13 gives [13,5]. Equal values also insert.
            if(newUnOpen[0] <= oldUnOpen[0])
            {
                // A list with more than 6 entries loses its last entry before the insert, so the
                // list never grows past 7. That matches Today plus the six left items in SetData.
                if(oldUnOpen.Count > 6)
                {
                    oldUnOpen.RemoveAt(oldUnOpen.Count - 1);
                }
                oldUnOpen.Insert(0, newUnOpen[0]);
            }
            else
            {
                oldUnOpen[0] = newUnOpen[0];
            }
        }
        else
        {
            // An empty kept list simply takes the new front value. Every branch reads
            // newUnOpen[0], so the new list needs at least one entry.
            oldUnOpen.Add(newUnOpen[0]);
        }

        //History
        try
        {
            // Only the day-of-month of the two front dates is compared. If the kept front is dated
            // the 14th and the new one the 15th, the new entry is inserted; if both are the 14th,
            // the front is replaced.
            if(newHistory.Count > 0 && oldHistory.Count > 0)
            {
                DateTime newDate = Convert.ToDateTime(newHistory[0].getDate());
                DateTime oldDate = Convert.ToDateTime(oldHistory[0].getDate());

                if(newDate.Day != oldDate.Day)
                {
                    // The same 7-entry cap applies, matching the seven right-hand rows.
                    if(oldHistory.Count > 6)
                    {
                        
                        oldHistory.RemoveAt(oldHistory.Count - 1);
                    }

                    oldHistory.Insert(0, newHistory[0]);
                }
                else
                {
                    oldHistory[0] = newHistory[0];
                }
            }
            else
            {
                // If either list is empty, nothing is merged. An empty kept history therefore
                // never receives the new entry here.
                Debuger.LogWarning("歷史紀錄無資料");
            }  
        }
        catch(Exception)
        {
            Debuger.LogWarning("時間格式錯誤");
        }

        // res is changed in place, and the returned object is the same res.
        res.setHistory(oldHistory);
        res.setUnopen(oldUnOpen);
        return res;
    }


    /// <summary>
    /// Runs the same steps on an IList and casts entries to ISlotHistory only to read their dates,
    /// so no element type argument is needed.
    /// </summary>
    static private IHistoryDataResponse OneUpdateDataAndShow(IHistoryDataResponse newRes, IHistoryDataResponse res)
    {
        if(User.instance.userData.IsFreePlayer()){
            Debuger.Log("體驗會員不影響紀錄");
            return res;
        }
        
        if(newRes == null){
            Debuger.LogError("新開獎紀錄無資料");   
            return res;
        }

        if(res == null){
            Debuger.LogError("開獎紀錄無資料");
            return res;
        }
        
        IList newHistory = newRes.getHistory();
        List<int> newUnOpen = newRes.getUnopen();

        IList oldHistory = res.getHistory();
        List<int> oldUnOpen = res.getUnopen();

        //Unopen List
        if(oldUnOpen.Count > 0)
        {
            if(newUnOpen[0] <= oldUnOpen[0])
            {
                if(oldUnOpen.Count > 6)
                {
                    oldUnOpen.RemoveAt(oldUnOpen.Count - 1);
                }
                oldUnOpen.Insert(0, newUnOpen[0]);
            }
            else
            {
                oldUnOpen[0] = newUnOpen[0];
            }
        }
        else
        {
            oldUnOpen.Add(newUnOpen[0]);
        }

        //History
        try
        {
            if(newHistory.Count > 0 && oldHistory.Count > 0)
            {
                DateTime newDate = Convert.ToDateTime(((ISlotHistory)newHistory[0]).getDate());
                DateTime oldDate = Convert.ToDateTime(((ISlotHistory)oldHistory[0]).getDate());

                if(newDate.Day != oldDate.Day)
                {
                    if(oldHistory.Count > 6)
                    {
                        oldHistory.RemoveAt(oldHistory.Count - 1);
                    }

                    oldHistory.Insert(0, newHistory[0]);
                }
                else
                {
                    oldHistory[0] = newHistory[0];
                }
            }
            else
            {
                UnityEngine.Debug.LogWarning("歷史紀錄無資料");
            }  
        }
        catch(Exception)
        {
            UnityEngine.Debug.LogWarning("時間格式錯誤");
        }

        res.setHistory(oldHistory);
        res.setUnopen(oldUnOpen);
        return res;
    }

    /// <summary>
    /// Builds a fresh dataRes from whatever the spin response's getHistory and getUnopen return,
    /// and stores it as the pending single update, replacing any earlier one.
    /// </summary>
    static public void SetOneData<SpinResponse,dataRes>(SpinResponse spinResData,ref dataRes oneData)
        where SpinResponse : ISpinResponseHistory
        where dataRes : IHistoryDataResponse,new()
    {
        dataRes newRes = new dataRes();
        newRes.setHistory(spinResData.getHistory());
        newRes.setUnopen(spinResData.getUnopen());
        oneData = newRes;
    }

    /// <summary>
    /// Because oneData is typed as the interface here, dataRes cannot be inferred and must be given
    /// explicitly.
    /// </summary>
    static public void SetOneData<dataRes>(ISpinResponseHistory spinResData,ref IHistoryDataResponse oneData)
        where dataRes : IHistoryDataResponse,new()
    {
        dataRes newRes = new dataRes();
        newRes.setHistory(spinResData.getHistory());
        newRes.setUnopen(spinResData.getUnopen());
        oneData = newRes;
    }

    /// <summary>
    /// Merges a pending single update into the full record. With nothing pending it returns at
    /// once. Without a full record it only warns, leaving oneData pending for a later call.
    /// </summary>
    public static void Record_OneDataUpdate<dataRes,dataHistory>(ref dataRes oneData,ref dataRes recordData)
        where dataRes:IHistoryDataResponse
        where dataHistory:ISlotHistory
    {
        if(oneData == null){
            return;
        }

        if(recordData == null)
        {
            UnityEngine.Debug.LogWarning("整筆更新無資料");
            return;
        }


        // The cast back to dataRes holds because the merge returns the res it was given.
        recordData = (dataRes)OneUpdateDataAndShow<dataHistory>(oneData, recordData);
        //Reset New
        oneData = default(dataRes);


        // Redraws only an open panel. Kind 99 makes TableTextSet leave the header texts as they
        // are.
        if(UIManager.instance.IsUIExistAndActive<MagicRecord>())
        {
            UIManager.instance.GetUI<MagicRecord>(true).UpdateDataAndShow(recordData, 99);
        }
    }

    /// <summary>
    /// Non-generic form that uses the IList-based merge.
    /// </summary>
    public static void Record_OneDataUpdate(ref IHistoryDataResponse oneData,ref IHistoryDataResponse recordData)
    {
        if(oneData == null)
        {
            return;
        }

        if(recordData == null)
        {
            UnityEngine.Debug.LogWarning("整筆更新無資料");
            return;
        }


        recordData = OneUpdateDataAndShow(oneData, recordData);
        //Reset New
        oneData = null;
        if(UIManager.instance.IsUIExistAndActive<MagicRecord>())
        {
            UIManager.instance.GetUI<MagicRecord>(true).UpdateDataAndShow(recordData, 99);
        }
    }

    /// <summary>
    /// The close button and BackMask both call esc, so clicking outside the panel closes it too.
    /// </summary>
    public override void init()
    {
        base.init();
        GoExit = UIGameObject.transform.Find("CloseBtn").gameObject;
        thisUI = ((Transform)(UIGameObject.transform));
        mUpTable_NoBonus = UIGameObject.transform.Find("BackGround/BakText/UpGroundText/B1").gameObject.GetComponent<Text>();
        mUpTable_Bonus = UIGameObject.transform.Find("BackGround/BakText/UpGroundText/B3").gameObject.GetComponent<Text>();
        SetButton(this.GoExit, out this.BtnExit, ((GameObject a)=>{esc();}), EffectSound.None, false);
        AddButtonEvent(UIGameObject.transform.Find("BackMask").gameObject,((GameObject a)=>{esc();}),EffectSound.None );
    }

    /// <summary>
    /// Builds two steps for Series.InvokeSeries. The first sends a history request for the current
    /// hall type and seat and hands the reply to onEnd. The second casts that reply, checks its
    /// error code, and on success fills and shows the panel without changing the header texts.
    /// </summary>
    public void UpdateDataAndShow<S_HistoryDataResponse,_DayHistory>(MessageTypeID C___HISTORY_DATA,MessageTypeID S___HISTORY_DATA)
        where S_HistoryDataResponse:IHistoryDataResponse,IErrorCode
        where _DayHistory:ISlotHistory
    {

        var SendHistoryDataRequest = ((Action<System.Object, Action<System.Object>>)((obj, onEnd) =>
            {
                SlotBasicGameMessageRequest req = new SlotBasicGameMessageRequest();
                req.setHalltype(User.instance.GameType);
                req.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
                MessageHandler.instance.send
                (
                    C___HISTORY_DATA,
                    S___HISTORY_DATA,
                    req,
                    delegate(object o){
                        onEnd(o);
                    }
                );
            }
        ));

        var AnalyzeHistoryDataResponse = ((Action<System.Object, Action<System.Object>>)((obj, onEnd) =>
            {
                S_HistoryDataResponse response = (S_HistoryDataResponse)obj;
                string errorCode = response.getErrorCode().ToString();
                // On a failed error check, the panel is neither filled nor shown.
                if(MessageErrorCodeManager.instance.CheckReturnSucess(errorCode, MessageBoxPos.Msg))
                {
                    SetData(response);
                    showUI();
                }
            }
        ));

        Series.InvokeSeries(SendHistoryDataRequest,AnalyzeHistoryDataResponse);
    }

    /// <summary>
    /// Sets the header for tableKind, then fills and shows the panel. A null record returns false
    /// and leaves the panel untouched.
    /// </summary>
    public bool UpdateDataAndShow(IHistoryDataResponse res,byte tableKind = 1)
    {
        if(res != null)
        {
            TableTextSet(tableKind);
            SetData(res);
            showUI();
            return true;
        }
        return false;
    }
    /// <summary>
    /// When the panel is not yet active, this registers the hotkeys and resets every cell first, so
    /// rows past the data show "-" and "0". An already open panel is overwritten in place, so rows
    /// past a shorter list keep their old values.
    /// </summary>
    private void SetData<HistoryDataResponse>(HistoryDataResponse res)
        where HistoryDataResponse:IHistoryDataResponse
    {
        if(!UIManager.instance.IsUIExistAndActive<MagicRecord>())
        {
            HotKeyManager.Escmanger.Add(esc);
            HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyH] +=esc;
            HotKeyManager.NowUse = HotKeyManager.UseKey.KeyH;
            Reset();
        }

        // History entry i fills right-hand Item (i) for i from 0 to 6, and extra entries are
        // ignored. Bet and payout use "N0" group separators, so 1234567 shows as 1,234,567.
        for(int i=0;i<res.getHistory().Count;i++)
        {
            ISlotHistory history = (ISlotHistory)res.getHistory()[i];
            if(i<7)
            {
				GetUIComponent<Text>(string.Format("BackGround/BGRight/Item ({0})/Overall", i)).text = history.getBounscount().ToString();
				GetUIComponent<Text>(string.Format("BackGround/BGRight/Item ({0})/TotalRotation", i)).text = history.getSpin().ToString();
				GetUIComponent<Text>(string.Format("BackGround/BGRight/Item ({0})/TotalBetQuota", i)).text = history.getTotalbet().ToString("N0");
				GetUIComponent<Text>(string.Format("BackGround/BGRight/Item ({0})/TotalScore", i)).text = history.getPayout().ToString("N0");
            }
        }

        // unopen[0] goes to Today, and unopen[1..6] go to left Item (0)..(5), shifted down by one.
        // For [3,12,5], Today shows 3, Item (0) shows 12 and Item (1) shows 5.
        List<int> unopen = res.getUnopen();
        if(unopen.Count>0)
        {
            GetUIComponent<Text>("BackGround/Today").text = unopen[0].ToString();
        }
        for(int i=1;i<unopen.Count;i++)
        {
            long un = unopen[i];
            if(i<7)
            {
				GetUIComponent<Text>(string.Format("BackGround/BGLeft/Item ({0})", i-1)).text = un.ToString();
            }
        }

    }
    /// <summary>
    /// Placeholders cover seven right rows and six left items, the same counts the merge caps keep.
    /// </summary>
    void Reset()
    {
        for(int i=0;i<7;i++)
        {
            GetUIComponent<Text>(string.Format("BackGround/BGRight/Item ({0})/Overall", i)).text = "-";
            GetUIComponent<Text>(string.Format("BackGround/BGRight/Item ({0})/TotalRotation", i)).text = "-";
            GetUIComponent<Text>(string.Format("BackGround/BGRight/Item ({0})/TotalBetQuota", i)).text = "-";
            GetUIComponent<Text>(string.Format("BackGround/BGRight/Item ({0})/TotalScore", i)).text = "-";
        }
        GetUIComponent<Text>("BackGround/Today").text = "0";		//本日次數
        for(int i=0;i<6;i++)
        {
            GetUIComponent<Text>(string.Format("BackGround/BGLeft/Item ({0})", i)).text = "0";	//每一天次數
        }
    }
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    /// <summary>
    /// Clears every entry in Escmanger, not only esc, then removes the H handler, resets NowUse and
    /// plays the click sound.
    /// </summary>
    private void ClickCloseRecord(System.Object obj)
    {

        hideUI();
        HotKeyManager.Escmanger.Clear();
		HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyH] -=esc;
		HotKeyManager.NowUse = HotKeyManager.UseKey.none;
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_click, false, 0,0.8f);

    }
    /// <summary>
    /// Shared close entry for the close button, the mask, the Esc key and the H key.
    /// </summary>
    public void esc()
    {
        ClickCloseRecord(null);
    }
    /// <summary>
    /// 依Kind不同修改表頭文字內容
    /// </summary>
    /// <param name="kind"></param>
    private void TableTextSet(byte kind)
    {
        // Kind 1 and any unlisted kind set string 6010601 plus the literal BONUS. Kind 2 sets two
        // other table strings. Kind 99 keeps the current texts.
        switch (kind)
        {
            case (byte)1:
                mUpTable_NoBonus.text = StringTable_AMFConfig.instance.GetString(6010601);
                mUpTable_Bonus.text ="BONUS";
                break;
            case (byte)2:
                mUpTable_NoBonus.text = StringTable_AMFConfig.instance.GetString(6010607);
                mUpTable_Bonus.text = StringTable_AMFConfig.instance.GetString(6010606);
                break;
            case (byte)99:
                break;
            default:
                mUpTable_NoBonus.text = StringTable_AMFConfig.instance.GetString(6010601);
                mUpTable_Bonus.text ="BONUS";
                break;
        }
        
    }

    //-----------------------------------------------------------------------------
    //因為UI物件移動問題，複製一份讓其他人使用
    public static void GetAllRecordData(MessageTypeID C___HISTORY_DATA, MessageTypeID S___HISTORY_DATA,Action<IHistoryDataResponse> callback)
    {
        // Uses the plain SlotBasicGameMessageRequest as the request type.
        GetAllRecordData<SlotBasicGameMessageRequest>(C___HISTORY_DATA, S___HISTORY_DATA, callback);
    }

    /// <summary>
    /// Uses the same send and analyze steps as UpdateDataAndShow, but the request type comes from T
    /// and the response goes to callback instead of the panel. callback runs only when the error
    /// check succeeds.
    /// </summary>
    public static void GetAllRecordData<T>(MessageTypeID C___HISTORY_DATA, MessageTypeID S___HISTORY_DATA,Action<IHistoryDataResponse> callback) 
    where T : SlotBasicGameMessageRequest,new()
    {
        var SendHistoryDataRequest = ((Action<System.Object, Action<System.Object>>)((obj, onEnd) =>
            {
                T req = new T();
                req.setHalltype(User.instance.GameType);
                req.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());


                MessageHandler.instance.send
                (
                    C___HISTORY_DATA,
                    S___HISTORY_DATA,
                    req,
                    delegate(object o){
                        onEnd(o);
                    }
                );
            }
        ));

        var AnalyzeHistoryDataResponse = ((Action<System.Object, Action<System.Object>>)((obj, onEnd) =>
            {
                IHistoryDataResponse response = (IHistoryDataResponse)obj;
                // The response must also implement IErrorCode, or this cast throws.
                string errorCode = ((IErrorCode)response).getErrorCode().ToString();
                if(MessageErrorCodeManager.instance.CheckReturnSucess(errorCode, MessageBoxPos.Msg))
                {
                    callback(response);
                }
            }
        ));

        Series.InvokeSeries(SendHistoryDataRequest,AnalyzeHistoryDataResponse);
    }

}
