/*
 * Shared behaviour for extra-bonus list entries: it shows a record's time, player name and bonus
 * coins, and drives a list of mini symbol sprites from the record's screen data. Subclasses add
 * the symbols through AddMiniSymbol; Init clears the list first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class ExtraBonusItemBase : MonoBehaviour, IExtraBonusItem
{
    public Text txtTime;
    public Text txtName;
    public Text txtCoin;

    public List<GearsSprite> listSymbol = new List<GearsSprite>();

    public virtual void Init(string symbolPrefab)
    {
        listSymbol.Clear();
        gameObject.SetActive(true);
    }
    public virtual void Show(SBriraTraBingoData data)
    {
        SetMiniSymbol(data.getMainGameScreen());
        txtTime.text = TimerManager.instance.TransStringTimeTotal(data.getBingoTime(), 10000);
        txtName.text = StringTable_AMFConfig.instance.GetString(60200681) + ":" + User.NickNameDefaultFormat(data.getPlayerName(), 16);
        // The bonus amount is wrapped in a color rich-text tag inside the formatted string.
        txtCoin.text = StringTable_AMFConfig.instance.GetStringWithFormat(60200682, "<color=#ffc000>" + data.getBonusMoney() + "</color>");
        gameObject.SetActive(true);
    }

    public virtual void ShowEmpty()
    {
        gameObject.SetActive(false);
    }

    public virtual void DestroySelf()
    {
        GameObject.Destroy(gameObject);
    }

    protected virtual void AddMiniSymbol(string symbolPrefab, Transform parent, int index = -1)
    {
        GameObject obj = UIUtility.AddUIFromPrefab(parent, symbolPrefab, ".prefab", "Prefabs/UI/ExtraBonus/");
        if (obj!=null)
        {
            GearsSprite sprite = obj.GetComponentInChildren<GearsSprite>();
            if (index>-1)
            {
                sprite.index = index;
            }
            listSymbol.Add(sprite);
        }
        else
        {
            // A null entry is kept when the prefab fails to load, so list positions stay aligned
            // with data positions.
            listSymbol.Add(null);
        }
    }

    /// <summary>
    /// Data values are 1-based: a value of 3 sets index 2. Extra data entries are ignored, and
    /// symbols beyond the data keep their index.
    /// </summary>
    protected virtual void SetMiniSymbol(List<int> datas)
    {
        for (int i = 0; i < listSymbol.Count; i++)
        {
            if (datas.Count>i)
            {
                listSymbol[i].index = datas[i]-1;
            }
        }
    }
}
