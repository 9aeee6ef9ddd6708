/*
 * Holds one row of text cells plus an optional background. It fills the cells by index and
 * switches the row between two colour styles.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MGDH_RecordRow : MonoBehaviour {
	public Color white;
	public Color yellow;	
	public GameObject BG;

	public Text[] texts;

	/// <summary>
	/// Reads input[0] up to input[texts.Length - 1], so input must be at least that long. Any extra
	/// strings are ignored.
	/// </summary>
	public void SetTextPack(List<string> input)
	{
		for(int i=0;i<texts.Length;i++){
			SetText(i,input[i]);
		}
	}

	public void SetText(int index,string content){		
		texts [index].text = content;
	}

	/// <summary>
	/// The white style is the only one that shows BG.
	/// </summary>
	public void SetWhiteColor(){
		SetColor(white);
		ShowBG(true);
	}
	public void SetYellowColor(){
		SetColor(yellow);
		ShowBG(false);
	}
	public void SetColor(Color input){
		foreach (Text row in texts) {
			row.color = input;
		}	
	}


	public void ShowBG(bool input)
	{
		BG.SetActive(input);
	}

}
