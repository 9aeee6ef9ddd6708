/*
 * Tracks one group of tiles: its type, the tile IDs, and the tile objects created through main.
 * AddTile and AddBatch grow the group, and Refresh places the tiles under transPos. Exchange swaps
 * contents between two groups, and Clean destroys the tiles.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpenTileInfo {


	public MGDH_Controller main;
	public MGDH_Controller.NameList tileType = MGDH_Controller.NameList.NONE;
	public List<int> tileIDList =new List<int>();

	public Transform transPos;

	public bool isPlayerSide = true;
	public List<GameObject> tileList =new List<GameObject>();



	/// <summary>
	/// The ID and the object are added together, so tileIDList and tileList stay the same length.
	/// </summary>
	public void AddTile(int tileID){

		tileIDList.Add(tileID);
		GameObject tile = main.CreateDisplayTile(transPos,tileID,0f,0f);
		tileList.Add(tile);

	}

	public void AddBatch(List<int> inputList){
		foreach(int x in inputList){
			AddTile(x);
		}
		Refresh ();
	}
	// CanKong 讓中刻知道 是否能做出碰後槓 target tileID 
	public bool CanKong(int tileID){
		
		if(tileType != MGDH_Controller.NameList.PONG){
			return false;
		}

		if(tileIDList[2] != tileID)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// The first three tiles sit side by side one tileWidth apart. Any later tile is stacked over
	/// the middle one, raised by tileHeight_Small.
	/// </summary>
	public void Refresh(){
		for(int i=0;i<tileList.Count;i++){

			tileList[i].transform.SetParent(transPos,false);
			TileData dataInst = tileList[i].GetComponent<TileData>();
			if(i<3){
				dataInst.SetLocalPos(dataInst.tileWidth*i,0f);
			}else{
				dataInst.SetLocalPos(dataInst.tileWidth,dataInst.tileHeight_Small);
			}


			// In a HIDEKONG group, only the fourth tile on the player side gets Show(true) and
			// every other tile gets Show(false). Other types leave Show untouched.
			if(tileType == MGDH_Controller.NameList.HIDEKONG){
				if(i==3){
					if(isPlayerSide){
						dataInst.Show(true);
					}else{
						dataInst.Show(false);
					}
				}else{
					dataInst.Show(false);
				}
			}
		}
	}

	public void Clean()
	{
		tileType = MGDH_Controller.NameList.NONE;
		foreach(GameObject x in tileList){
			
			GameObject.Destroy(x);
		}
		tileList.Clear();
		tileIDList.Clear ();
	}


	/// <summary>
	/// Swaps type and both lists but keeps each object's transPos and isPlayerSide. The Refresh
	/// calls then move the swapped tiles under their new owner's position.
	/// </summary>
	public void Exchange(OpenTileInfo input){


		MGDH_Controller.NameList tempNameList = this.tileType;
		this.tileType = input.tileType;
		input.tileType = tempNameList;

		List<int> tempTileIDList =this.tileIDList;
		this.tileIDList =input.tileIDList;
		input.tileIDList = tempTileIDList;

		List<GameObject> tempList = this.tileList;
		this.tileList =input.tileList;
		input.tileList = tempList;

		Refresh ();
		input.Refresh ();
	}


	public string DebugString(){
		string result="Type : "+this.tileType.ToString()+" ";
		for(int i=0;i<tileIDList.Count;i++){
			result+=tileIDList[i].ToString ()+"(";
			result+=MGDH_Utility.TileIDToName (tileIDList[i])+") ";
		}
		return result;
	}
}
