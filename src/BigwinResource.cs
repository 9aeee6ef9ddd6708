/*
 * Creates a fresh copy of the assigned popup under this object, waits for its ShowWin to finish,
 * then destroys the copy.
 */
using System.Collections;
using UnityEngine;

/// <summary> 大獎的彈出，功能包含音效、跳字、彈出定時、自動關閉等</summary>
public class BigWinResource : BigWinBase
{
	/// <summary>彈出視窗Prefabss的資源，可直接拉入此Object下</summary>
	[SerializeField]
	private BigWinBase bigwinPrefab;

	public override IEnumerator ShowWin(WinType winType, int score) {
		BigWinBase temp = Instantiate(bigwinPrefab, transform, false);

		yield return temp.ShowWin(winType, score);

		//刪除動態用模板
		Destroy(temp.gameObject);
	}
}
