/*
 * Shows or hides a tag's activity icon once at start. It uses the number in the object's name as a
 * key into the current page's table dictionary on RankListUI.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class RankListTagPage : MonoBehaviour
{
    public GameObject m_Icon;
    void Start()
    {
        string[] number = this.gameObject.name.Split(':');
        // Keeps only the digits before the first ':', e.g. "Tag3:x" gives 3, so the name needs a
        // digit there.
        string _str = Regex.Replace(number[0], "[^0-9]", string.Empty);
        int effectiveNumber = Convert.ToInt32(_str);

        Dictionary<int, RankTableInfo> rankTableInfos = UIManager.instance.GetUI<RankListUI>(true).getTopRankDataDic();
        if (rankTableInfos.ContainsKey(effectiveNumber))
        {
            m_Icon.SetActive(rankTableInfos[effectiveNumber].isShowActivityIcon());
        }
        else
        {
            m_Icon.SetActive(false);
        }
    }
}
