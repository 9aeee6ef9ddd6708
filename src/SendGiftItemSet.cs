/*
 * Fills a gift item slot from the item table. SGItemSet looks the id up; the ItemName and
 * ItemCount setters write straight to the Name and Count labels, and the item type picks which
 * background shows.
 */
using P31;
using UnityEngine;
using UnityEngine.UI;

public class SendGiftItemSet: MonoBehaviour
{
    string m_sItemName;
    int m_iItemCount;

    public void SGItemSet(string sItemID, int iItemCount)
    {
        // An unknown id only logs an error and leaves the slot unchanged.
        ItemData cItemBasic = ItemBoxController.Instance.GetItem(sItemID);
        if (cItemBasic != null)
        {
            ItemName = cItemBasic.getItemName();
            ItemCount = iItemCount;
            
            Sprite sprItemIcon = ItemBoxController.Instance.getItemIcon(cItemBasic.iconId);
            // A missing icon keeps the current sprite.
            if (sprItemIcon != null)
            {
                transform.Find("Icon").GetComponent<Image>().sprite = sprItemIcon;
            }
            SetItemType((ItemType)cItemBasic.type);   
        }
        else
        {
            Debuger.LogError("There are no ItemBasic info!!");
        }
    }

    void SetItemType(ItemType type)
    {
        GameObject goBonus = transform.Find("BG/Bonus").gameObject;
        GameObject goPlayer = transform.Find("BG/Player").gameObject;
        GameObject goGame = transform.Find("BG/Game").gameObject;

        // All three are hidden first, so a reused slot drops its old type; a type outside the
        // three cases leaves none of them shown.
        goBonus.SetActive(false);
        goPlayer.SetActive(false);
        goGame.SetActive(false);

        switch (type)
        {
            case ItemType.BONUS:
                goBonus.SetActive(true);
                break;
            case ItemType.PLAYER:
                goPlayer.SetActive(true);
                break;
            case ItemType.GAME:
                goGame.SetActive(true);
                break;
        }
    }

    public string ItemName
    {
        get { return m_sItemName; }
        set
        {
            m_sItemName = value;
            transform.Find("Name").GetComponent<Text>().text = m_sItemName;
        }
    }

    public int ItemCount
    {
        get { return m_iItemCount; }
        set
        {
            m_iItemCount = value;
            transform.Find("Count").GetComponent<Text>().text = m_iItemCount.ToString();
        }
    }
}
