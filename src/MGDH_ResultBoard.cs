/*
 * Runs the end-of-hand result panel. Init sets the winner flags, bonus tiles and score, and
 * SetFangInfoList builds one entry per scoring item, or a single big item. Show then fades and
 * slides the panel in and reveals its parts over time, and Hide slides it back out. Start caches
 * the child objects and the FangInfo prefab, so it must run before Init, Clean or SetFangInfoList.
 * The total the panel shows is stored in fangCountText and scoreTextInst and parsed back from
 * there when the reveal plays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class MGDH_ResultBoard : MonoBehaviour {

	public MGDH_Controller main;

	public Text fangCountText;

	public Text scoreTextInst;

	// 寶牌 U 
	// 寶牌U誰先中 就因此顯示為藍色
	public TileData[] baoTile;
	// wining blue
	public TileData[] baoTile_Inside;
	//Prefab的格子


	public GameObject[] fangTypeList;

	public RectTransform[] fangListPos;



	private GameObject m_TotalFang;
	private GameObject m_WinMoney;
	private GameObject m_FangType;
	private GameObject m_NPCWinFlag;
	private GameObject m_PlayerWinFlag;
	private GameObject m_PlayerWinText;
	private GameObject m_FangPos;
	private GameObject m_BigFang;

	private GameObject m_FangInfoPrefab;

	/// <summary>
	/// Starting local positions of the baoTile objects, recorded on the first ResetBaoTilePos and
	/// reused on every later call.
	/// </summary>
	private Vector3[] m_BaoTileBasePos;

	void Start () {

		foreach(TileData Tile in baoTile){
			Tile.IsShow = false;
			Tile.IsLieDown = true;		
		}
		foreach(TileData Tile in baoTile_Inside){
			Tile.IsShow = false;
			Tile.IsLieDown = true;		
		}


		m_TotalFang = transform.Find ("TotalFang").gameObject;
		m_WinMoney = transform.Find ("WinMoney").gameObject;
		m_FangType = transform.Find ("FangType").gameObject;
		m_NPCWinFlag = transform.Find ("NPCWinFlag").gameObject;
		m_PlayerWinFlag = transform.Find ("PlayerWinFlag").gameObject;
		m_PlayerWinText = m_PlayerWinFlag.transform.Find ("WinText").gameObject;
		m_FangPos = transform.Find ("FangPos").gameObject;
		m_BigFang = transform.Find ("BigFang").gameObject;
		m_FangInfoPrefab = ResourceCenter.instance.getResource("FangInfo", ".prefab", "Prefabs/GamePlayHall/MGDH/") as GameObject;
	}
	
	/// <summary>
	/// ResetBaoTilePos must run before SetBaoTileInside, because that method moves each matching
	/// baoTile up 53 units. Without the reset, each Init would push them 53 units higher. The inner
	/// tiles are set only when both ID lists are the same length.
	/// </summary>
	public void Init(bool playerWin,List<int> baoTileIDs,List<int> bao_InsideTileIDs,float totalMoney){
		

		SetPlayerWin (playerWin);
		ResetBaoTilePos ();
		if(baoTileIDs.Count == bao_InsideTileIDs.Count )
			SetBaoTileInside (bao_InsideTileIDs);
		SetBaoTile (baoTileIDs);

		// "N0" adds group separators, for example 12345 → "12,345". ShowInfo removes the commas to
		// read the number back.
		scoreTextInst.text = totalMoney.ToString ("N0");


		// Hides the totals and every slot so that Show can reveal them one at a time.
		HideInfo ();
	}

	private void HideInfo()
	{
		m_TotalFang.SetActive (false);
		m_WinMoney.SetActive (false);
		m_FangType.SetActive (false);
		
		foreach(RectTransform trans in fangListPos){
			trans.gameObject.SetActive(false);
		}

	}
	/// <summary>
	/// Waits 1 s, then shows either each filled slot (with a sound and 0.6 s apart) or the single
	/// big item. After that it shows the totals and type. For a player win it also shows the money
	/// (only if the score is above 0), the voice line and the win text, and then waits 3 s, which
	/// delays the caller of Show.
	/// </summary>
	private IEnumerator ShowInfo()
	{
		yield return new WaitForSeconds(1.0f);
		// Slots are used only while FangPos is active. SetBigFang turns it off, and the big item
		// then shows in their place.
		if(m_FangPos.activeSelf){
		foreach(RectTransform trans in fangListPos){
		
			if(trans.childCount>0)
			{
				trans.gameObject.SetActive(true);
					AudioManager.instance.EffectSound_Play(EffectSound.UI_Fan,false,0f,0.8f);
					yield return new WaitForSeconds(0.6f);								
			}
		}
		}
		else
		{
			m_BigFang.SetActive(true);
			yield return new WaitForSeconds(0.6f);		
		}
		m_TotalFang.SetActive (true);
		m_FangType.SetActive (true);
		if (m_PlayerWinFlag.activeSelf) {
			if(System.Convert.ToInt32(scoreTextInst.text.Replace(",", string.Empty))>0){
				m_WinMoney.SetActive (true);		
			}
			PlayFangTypeSound();	
			m_PlayerWinText.SetActive(true);
		}
		yield return new WaitForSeconds(3.0f);	
	}
	private void PlayFangTypeSound()
	{
		// Maps the CheckFangType result 0–7 to a voice clip. Any other value plays nothing.
		switch(MGDH_Utility.CheckFangType(System.Convert.ToInt32(fangCountText.text)))
		{
		case 0 :
		AudioManager.instance.EffectSound_Play(EffectSound.Vo_1Fan_A,false,0f,0.8f);
		break;
		case 1 :
		AudioManager.instance.EffectSound_Play(EffectSound.Vo_2Fan_A,false,0f,0.8f);
		break;
		case 2 :
		AudioManager.instance.EffectSound_Play(EffectSound.Vo_3Fan_A,false,0f,0.8f);
		break;
		case 3 :
		AudioManager.instance.EffectSound_Play(EffectSound.Vo_MG_A,false,0f,0.8f);
		break;
		case 4 :
		AudioManager.instance.EffectSound_Play(EffectSound.Vo_JumpMan_A,false,0f,0.8f);
		break;
		case 5 :
		AudioManager.instance.EffectSound_Play(EffectSound.Vo_BMan_A,false,0f,0.8f);
		break;
		case 6 :
		AudioManager.instance.EffectSound_Play(EffectSound.Vo_3BMan_A,false,0f,0.8f);
		break;
		case 7 :
		AudioManager.instance.EffectSound_Play(EffectSound.Vo_Iman_A,false,0f,0.8f);
		break;					
		} 
	}
	private void ResetBaoTilePos(){
		if(m_BaoTileBasePos == null){
			m_BaoTileBasePos = new Vector3[baoTile.Length];
			for(int i=0;i<baoTile.Length;i++){
				m_BaoTileBasePos[i] = baoTile[i].GetComponent<RectTransform>().localPosition;
			}
		}
		// Goes only as far as the shorter array, in case baoTile grows after the positions were
		// cached.
		for(int i=0;i<baoTile.Length && i<m_BaoTileBasePos.Length;i++){
			baoTile[i].GetComponent<RectTransform>().localPosition = m_BaoTileBasePos[i];
		}
	}

	public void SetPlayerWin(bool playerWin){
		m_NPCWinFlag.SetActive (!playerWin);
		m_PlayerWinFlag.SetActive (playerWin);
	}
	
	public void SetBaoTileInside(List<int> tileIDs){
		for(int i=0;i<tileIDs.Count;i++){
			if(baoTile_Inside.Length>i && baoTile.Length>i){
				baoTile_Inside[i].TileID = tileIDs[i];		
				baoTile_Inside[i].Show(true);
				baoTile_Inside[i].transform.SetAsLastSibling();
				baoTile[i].GetComponent<RectTransform>().localPosition =new  Vector3(baoTile[i].GetComponent<RectTransform>().localPosition.x,baoTile[i].GetComponent<RectTransform>().localPosition.y+53);
			}
		}
	}
	public void SetBaoTile(List<int> tileIDs){
		for(int i=0;i<tileIDs.Count;i++){
			if(baoTile.Length>i){
				baoTile[i].TileID = tileIDs[i];			
				baoTile[i].Show(true);
			}
		}
	}

	/// <summary>
	/// Sums all counts. If any entry has at least 13 and a nonzero ID, the largest such entry
	/// replaces the sum and is shown alone. For example, counts [2, 13, 16] give 16, not 31, while
	/// [2, 3] give 5 with both slots filled. Entries past the slot count are still added to the
	/// total. fanCount must be at least as long as fanID.
	/// </summary>
	public void SetFangInfoList(List<int> fanID,List<int> fanCount)
	{
		Clean ();
		int fangCount = 0;
		int maxFang = 0;
		int maxFangId = 0;
		
		
		for(int i=0;i<fanID.Count;i++){
			
			if(fanCount[i]>=13 && fanCount[i]>maxFang){
				maxFang = fanCount[i];
				maxFangId = fanID[i];
			}
			
			if(i<fangListPos.Length){
				CreateFangInfo(fangListPos[i],fanID[i],fanCount[i]);
			}
			fangCount += fanCount[i];
		}
		if(maxFang!=0 && maxFangId!=0) {
			// show big
			SetBigFang(maxFangId);
			fangCount=maxFang;
		}


		fangCountText.text = fangCount.ToString();

		// 1~2 二翻三翻 
		// 3~5 大滿三~五滿
		// 6~7 跳滿 & 大跳滿
		// 8~9 一般包退 
		int fangTypeIndex = MGDH_Utility.CheckFangType(fangCount);
		for(int i=0;i<fangTypeList.Length;i++)
		{			
			fangTypeList[i].SetActive(false);
		}
		// fangTypeList must hold an entry for every index CheckFangType can return, or this
		// throws.
		fangTypeList[fangTypeIndex].SetActive(true);	
	}

	private void SetBigFang(int fanId)
	{

		m_FangPos.SetActive(false);
		m_BigFang.GetComponent<FangInfo>().SetFangName(fanId);


	}
	/// <summary>
	/// Places a new FangInfo at the centre of trans, so each slot is meant to hold one entry.
	/// </summary>
	public void CreateFangInfo(RectTransform trans,int fangID,int fangCount){

		GameObject temp = Instantiate (m_FangInfoPrefab) as GameObject;
		temp.transform.SetParent (trans, false);

		RectTransform tempRetTransform = temp.GetComponent<RectTransform> ();	
		tempRetTransform.anchoredPosition = new Vector2 (0f,0f);
		tempRetTransform.localScale = new Vector3(1f, 1f, 1f);
		FangInfo tempRow = temp.GetComponent<FangInfo> ();
		tempRow.SetFangName (fangID);
		tempRow.SetFangCount (fangCount);
	}

	public IEnumerator Show(){

		CanvasGroup cg = gameObject.GetComponent<CanvasGroup>();
		DOTween.To(()=> cg.alpha, x=> cg.alpha=x , 1, 0.5f);
		// Slides to local x = 0 while fading in. The two tweens run alongside the ShowInfo
		// coroutine.
		Tween myTween = transform.DOLocalMoveX(0,0.5f).SetEase(Ease.OutCubic);

		yield return StartCoroutine(ShowInfo());
	}


	public void Hide(){
		
		CanvasGroup cg = gameObject.GetComponent<CanvasGroup>();
		DOTween.To(()=> cg.alpha, x=> cg.alpha=x , 0, 0.5f);
		
		// Slides out to local x = 1280 while fading out.
		Tween myTween = transform.DOLocalMoveX(1280,0.5f).SetEase(Ease.InCubic);
		
		
	}

	/// <summary>
	/// Removes every slot's children, turns the slots back on in place of the big item, and sets
	/// the count to zero before a new list is built.
	/// </summary>
	public void Clean(){


		// re-open pos
		m_FangPos.SetActive(true);
		m_BigFang.SetActive(false);

		foreach(RectTransform trans in fangListPos){
			foreach(RectTransform child in trans.transform){
				Destroy (child.gameObject);
			}
		}
		fangCountText.text = "0";
	}
}
