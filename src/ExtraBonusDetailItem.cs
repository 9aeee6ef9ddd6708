/*
 * Fills one bonus detail entry for a named game: a bonus image prefab, a description, one text
 * line per positive coin amount and a count. The game name selects the prefab and the string table
 * entries. Coin text objects come from UIUtility.GetMultiItems, which is given lstCoin to reuse.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ExtraBonusDetailItem : MonoBehaviour
{
    public Transform imageRoot;
    public Text txtDescription;
    public Text txtCoin;
    public Text txtCount;
    public Transform coinParent;

    GameObject imageObj;
    List<GameObject> lstCoin = new List<GameObject>();

    public void Init(string gameName, int rate, long[] coins, int count)
    {
        // Calling Init again first destroys the previously added image.
        if (imageObj != null)
        {
            GameObject.Destroy(imageObj);
        }
        string img = string.Empty;
        string description = string.Empty;
        List<string> lstCoinStr = new List<string>();
        long all = 0;
        long free = 0;
        // coins[0] is the "all" amount and coins[1] the "free" amount; a missing entry counts as
        // 0. For example, coins {500} yields only the "all" line.
        if (coins.Length > 0)
            all = coins[0];
        if (coins.Length > 1)
            free = coins[1];
        // Only "PACHISLOT" passes rate into its line. The other two names share line formats and
        // differ only in image and description.
        switch (gameName)
        {
            case "PACHISLOT":
                img = "PachinSlotBonusImage";
                description = StringTable_AMFConfig.instance.GetStringWithFormat(60200665);
                if (all > 0)
                {
                    lstCoinStr.Add(StringTable_AMFConfig.instance.GetStringWithFormat(60200764) + "\n" + StringTable_AMFConfig.instance.GetStringWithFormat(60200666, rate.ToString(), all.ToString()));
                }
                if (free > 0)
                {
                    lstCoinStr.Add(StringTable_AMFConfig.instance.GetStringWithFormat(60200765) + "\n" + StringTable_AMFConfig.instance.GetStringWithFormat(60200666, rate.ToString(), free.ToString()));
                }
                break;
            case "XMAS":
                img = "XmasBonusImage";
                description = StringTable_AMFConfig.instance.GetStringWithFormat(60200749);
                if (all > 0)
                {
                    lstCoinStr.Add(StringTable_AMFConfig.instance.GetStringWithFormat(60200764) + "\n" + StringTable_AMFConfig.instance.GetStringWithFormat(60200750, all.ToString()));
                }
                if (free > 0)
                {
                    lstCoinStr.Add(StringTable_AMFConfig.instance.GetStringWithFormat(60200765)+"\n" + StringTable_AMFConfig.instance.GetStringWithFormat(60200750, free.ToString()));
                }
                break;
            case "MINER":
                img = "MinerBonusImage";
                description = StringTable_AMFConfig.instance.GetStringWithFormat(60200782);
                if (all > 0)
                {
                    lstCoinStr.Add(StringTable_AMFConfig.instance.GetStringWithFormat(60200764)+"\n" + StringTable_AMFConfig.instance.GetStringWithFormat(60200750, all.ToString()));
                }
                if (free > 0)
                {
                    lstCoinStr.Add(StringTable_AMFConfig.instance.GetStringWithFormat(60200765)+"\n" + StringTable_AMFConfig.instance.GetStringWithFormat(60200750, free.ToString()));
                }
                break;
        }
        imageObj = UIUtility.AddUIFromPrefab(imageRoot, img, ".prefab", "Prefabs/UI/ExtraBonus/");
        txtDescription.text = description;
        int i = 0;
        // One text item is requested per collected line, and the items are filled in the same
        // order the lines were added.
        foreach (Text rateText in UIUtility.GetMultiItems<Text>(lstCoinStr.Count, coinParent, txtCoin.gameObject, lstCoin))
        {
            rateText.lineSpacing=0.8f;
            rateText.text = lstCoinStr[i];
            i++;
        }
        txtCount.text = count.ToString();
    }
}
