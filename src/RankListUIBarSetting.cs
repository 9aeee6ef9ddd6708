/*
 * Writes the column header texts and hides any header whose text is empty.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

public class RankListUIBarSetting : SerializedMonoBehaviour
{
	[SerializeField]
	public List<Text> BarText;

	public void SetBar(List<string> data)
	{
		
		// BarText needs at least as many entries as data; extra entries keep their old text.
		for (int i = 0; i < data.Count; i++)
		{
			string dataText = data[i];
			BarText[i].text = dataText;
			BarText[i].gameObject.SetActive(!string.IsNullOrEmpty(dataText));
		}
	}

}
