/*
 * Builds and fills a history panel with three tables of rows: a combo table, a seven-row daily
 * table and a seven-row result table. Awake finds the two summary labels, makes the Mask click
 * close the panel, and creates every row once through CreatePrefab, which stacks each row under
 * its parent and colours it by position. UpdateRecord later rewrites those same rows from a server
 * response and never adds or removes any. Rows are found by list position, so UpdateRecord depends
 * on the row counts Awake creates: 5, 7 and 7.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class MGDH_RecordBoard : MonoBehaviour {

	private const string m_daManGuanPrefab = "RowDaManGuanHistory";
	private const string m_winRecordPrefab = "RowRecordHistory";
	private const string m_skyPrefab = "RowSkyHistory";
	/// <summary>
	/// Two summary labels: UpdateDaManGuan writes index 0 here and index 1 to theUnOpen.
	/// </summary>
	private Text theMost;
	private Text theUnOpen;
	private GameObject m_Mask;
	public RectTransform daManGuanPos;
	public RectTransform winRecordPos;
	public RectTransform skyPos;

	/// <summary>
	/// Each list keeps its rows in creation order. That order sets each row's vertical slot and
	/// colour, and it is the index the Update methods use.
	/// </summary>
	private List<GameObject> daManGuanList = new List<GameObject> ();
	private List<GameObject> winRecordList = new List<GameObject> ();
	private List<GameObject> skyList = new List<GameObject> ();

	private void Awake(){
		List<string> textList = new List<string> ();

		// These paths must exist under this object, or GetComponent is called on a null Transform.
		theMost = gameObject.transform.Find("BGLeft/BetText 5").GetComponent<Text>();
		theUnOpen = gameObject.transform.Find("BGLeft/BetText 6").GetComponent<Text>();

		m_Mask = gameObject.transform.Find ("Mask").gameObject;
		// Clicking the Mask only deactivates the panel, so the rows stay in place for the next
		// UpdateRecord.
		EventTriggerListener.Get (m_Mask).onClick += ClickClose;
		ButtonEffectSoundListener.SetButtonSound (m_Mask, EffectSound.UI_Close, EffectSound.None);

		//test
		for(int i=0;i<5;i++){
			textList.Clear ();
			textList.Add ((i+1).ToString()+".");
			textList.Add ("123");
			CreateDaManGuanRow(textList);
		}
		for(int i=0;i<7;i++){
			textList.Clear ();
			textList.Add (StringTable_AMFConfig.instance.GetString(41201+i));
			textList.Add ("123");
			textList.Add ("1234");
			textList.Add ("123456");
			textList.Add ("1234567");
			CreateWinRecordRow(textList);
		}
		for(int i=0;i<7;i++){
			textList.Clear ();
			textList.Add ((i+1).ToString()+".");
			textList.Add ("大-勝");
			textList.Add ("花牌");
			CreateSkyRow(textList);
		}
	}

	/// <summary>
	/// obj is ignored; the handler just hides this object.
	/// </summary>
	private void ClickClose(System.Object obj){		
		gameObject.SetActive (false);		
	}

	private void CreateDaManGuanRow(List<string> input){
		MGDH_RecordRow temp = CreatePrefab (m_daManGuanPrefab, daManGuanPos, daManGuanList, input);
		
	}
	private void CreateWinRecordRow(List<string> input){
		MGDH_RecordRow temp = CreatePrefab (m_winRecordPrefab, winRecordPos, winRecordList, input);
	}
	private void CreateSkyRow(List<string> input){
		MGDH_RecordRow temp = CreatePrefab (m_skyPrefab, skyPos, skyList, input);
	}
	private MGDH_RecordRow CreatePrefab(string inputPrefab,RectTransform parentTrans,List<GameObject> containerList,List<string> textInput){
		
		GameObject temp = Instantiate (ResourceCenter.instance.getResource(inputPrefab, ".prefab", "Prefabs/GamePlayHall/MGDH/")) as GameObject;
		temp.transform.SetParent (parentTrans, false);
		RectTransform tempRetTransform = temp.GetComponent<RectTransform> ();
		// Each new row sits one fixed step below the last. A list that already holds 2 rows places
		// the third at y = 2 × -26.58 = -53.16.
		float height = containerList.Count * -26.58f;
		tempRetTransform.anchoredPosition = new Vector2 (0f,height);
		tempRetTransform.localScale = new Vector3(1f, 1f, 1f);
		MGDH_RecordRow tempRow = temp.GetComponent<MGDH_RecordRow> ();
		// Rows alternate colours: the 1st, 3rd and 5th (count 0, 2, 4) are white with the
		// background shown, and the others are yellow with it hidden.
		if (containerList.Count % 2 == 0) {//偶數
			tempRow.SetWhiteColor ();
		} else {
			tempRow.SetYellowColor ();
		}

		
		// The list must have at least as many strings as the row has Text fields, or SetTextPack
		// indexes past its end.
		tempRow.SetTextPack (textInput);
		
		containerList.Add (temp.gameObject);

		return tempRow;

	}

	// --------------------------- Update Text ---------------------------

	private void UpdateText(GameObject item,int index,string value){
		MGDH_RecordRow tempRow = item.GetComponent<MGDH_RecordRow> ();
		tempRow.SetText(index,value);
	}

	/// <summary>
	/// Index 0 and 1 go to the two labels. Index n ≥ 2 goes to column 1 of combo row n-2, so index
	/// 2 is the first row. Indices past the last row are dropped.
	/// </summary>
	private void UpdateDaManGuan(int index,int value){


		if(index==0){
			theMost.text = value.ToString();
		}else if(index==1){
			theUnOpen.text = value.ToString();
		}else if((index-2) < daManGuanList.Count){
			UpdateText(daManGuanList[index-2],1,value.ToString());
		}
	}
	/// <summary>
	/// With a null value, item's four data columns are set to "-". With a record, item is ignored
	/// and the row is picked by the record's age.
	/// </summary>
	private void UpdateWinRecord(GameObject item,MGDHHistoryEveryDay value){		
		
		if(value == null){
			UpdateText(item,1,"-");
			UpdateText(item,2,"-");
			UpdateText(item,3,"-");
			UpdateText(item,4,"-");
		}else{

			DateTime dt = Convert.ToDateTime( value.time );
			// Whole days between today and the record's date, both at local midnight. Today gives
			// 0, and a record from three days ago gives 3.
			TimeSpan ts = DateTime.Now.Date.Subtract( dt.Date);

			// Only ages 0–6 match a row. Future dates (negative) and anything a week or older
			// leave the table unchanged.
			if(ts.Days<0 || ts.Days>=7){				
				//date is out of range.
				return;
			}else{
				
				// Row k holds the day k days before today, so this assumes winRecordList keeps all
				// seven rows from Awake.
				item = winRecordList[ts.Days];
				UpdateText(item,1,value.inMgStack.ToString());
				UpdateText(item,2,value.round.ToString());
				UpdateText(item,3,value.totalbet.ToString());
				UpdateText(item,4,value.score.ToString());
			}			
		}		
	}
	/// <summary>
	/// Fills column 1 with a result label and column 2 with the tile's name. A null value puts "-"
	/// in both instead.
	/// </summary>
	private void UpdateSkyRecord(GameObject item,MGDHHistoryPK value){

		if(value == null){
			UpdateText(item,1,"-");
			UpdateText(item,2,"-");
		}else {
			string winLose = string.Empty;
			// Tile IDs 34–37 and 31–33 each get one fixed label from the string table and skip the
			// win/lose check.
			if(value.paiID>=34 && value.paiID<=37)//花牌
			{
				winLose = StringTable_AMFConfig.instance.GetString(41245);
			}else if(value.paiID>=31 && value.paiID<=33){//插角
				winLose = StringTable_AMFConfig.instance.GetString(41246);
			
			}else{
				// Any other tile gets two string-table labels joined by "-": the first is chosen
				// by isbig and the second by iswin.
				if(value.isbig){
					winLose = StringTable_AMFConfig.instance.GetString(41223);
				}else{
					winLose = StringTable_AMFConfig.instance.GetString(41224);
				}
				winLose += "-";
				if(value.iswin){
					winLose += StringTable_AMFConfig.instance.GetString(41226);
				}else{
					winLose += StringTable_AMFConfig.instance.GetString(41225);
				}
			}			
			UpdateText(item,1,winLose);
			UpdateText(item,2,MGDH_Utility.TileIDToName(value.paiID));
		}
	}
	/// <summary>
	/// Every row is cleared before it is filled, so rows the response has no data for show zero or
	/// "-" and no stale values remain.
	/// </summary>
	public void UpdateRecord(SMGDHGameHistoryResponse res){

		
		List<int> result = res.getUnOpenMGHistory();

		//初始化
		for(int i=0;i<7;i++)
		{
			UpdateDaManGuan(i,0);
		}

		UpdateDaManGuan (0, res.getMgTopCombo ());
		UpdateDaManGuan (1, res.getUnOpenMgStack ());

		// The first unopened entry goes to combo row 0. Entries past the fifth are dropped by
		// UpdateDaManGuan.
		for (int i = 0; i < result.Count; i++) {
			UpdateDaManGuan(i+2,result[i]);
		}


		//加減本月
		List<MGDHHistoryEveryDay> stackShow = res.getDayHistory ();		
		for (int i = 0; i < winRecordList.Count; i++) {
			UpdateWinRecord (winRecordList [i], null);
		}
		// Each day record finds its own row from its date, so the list's order does not matter.
		// Two records for the same day leave the later one shown.
		for (int i = 0; i < stackShow.Count; i++) {
			UpdateWinRecord (null, stackShow [i]);
		}
		List<MGDHHistoryPK> pkStackShow = res.getPkHistory ();
		for (int i = 0; i < skyList.Count; i++) {

			UpdateSkyRecord (skyList [i], null);
		}
		// Result entries map to rows by position. Entries beyond the row count are skipped.
		for (int i = 0; i < pkStackShow.Count; i++) {
			if(i<skyList.Count){
			UpdateSkyRecord (skyList[i], pkStackShow [i]);
			}
		}
	}
}

internal class MidRecord {
	private string date;
	private string daManGuan;
	private string round;
	private string bet;
	private string score;
}
