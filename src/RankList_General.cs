/*
 * General rank page that shows rows in server order, or sorted largest first after the order
 * button is toggled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RankList_General : RankListBase
{
	[SerializeField]
	RectTransform btnOrder;
	public void Awake()
	{
		m_RanklistUI = UIManager.instance.GetUI<newRankListUI>(true);
		rankType = 0;
		m_RankListItem = ResourceCenter.instance.getResource("RankListEntry", ".prefab", "Prefabs/UI/") as GameObject;
		EventListener.Get(btnOrder).Add
		(e => {
			// Toggles boolOrder and redraws from the cached table, so a table must already have
			// arrived.
			changeTopPages(RankDataList.lastRankTableData, boolOrder = !boolOrder);
		}, EventTriggerType.PointerClick);

		ButtonEffectSoundListener.SetButtonSound(btnOrder.gameObject, EffectSound.UI_Close);
	}
	public override void changeTopPages(RankTableData data, bool order = false)
	{
		rankList = data.getRankData();

		m_NoteTile.SetBar(data.getTableFieldName());

		List<List<string>> rankListSort = new List<List<string>>();

		if (order == true)
		{
			long str;
			// The first row picks the key. If its column 2 parses as a whole number, rows sort by
			// column 2 and then column 4; otherwise they sort by column 3 as a decimal and then
			// column 4, largest first. For example, column 2 values 50 and 80 put 80 on top.
			// Sorting needs at least one row.
			if (long.TryParse(rankList[0][2], out str))
			{
				rankListSort = rankList.OrderBy(e => (-Convert.ToInt64(e[2]))).ThenBy(e => (-Convert.ToInt64(e[4]))).ToList();
			}
			else
			{
				rankListSort = rankList.OrderBy(e => (-Convert.ToDecimal(e[3]))).ThenBy(e => (-Convert.ToInt64(e[4]))).ToList();
			}

			initItemListGridGoup(rankListSort);
		}
		else
		{
			initItemListGridGoup(rankList);
		}
		// The button's y scale is 1 when sorted and -1 for server order.
		btnOrder.localScale = new Vector3(1f, order ? 1 : -1, 1f);
	}
}
