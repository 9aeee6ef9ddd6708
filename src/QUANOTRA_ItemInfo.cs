/*
 * Fills a result card for one draw with the icon, title, description and refine stars of the item
 * in a QuanotraDrawResult. A null item shows the thank-you sprite and text. Otherwise the item's
 * class decides how name and description are built: from dynamic values, from a list of contained
 * items, or from the item's fixed and VIP reward lists.
 */
using Coffee.UIEffects;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Quanotra_itemInfo : MonoBehaviour
{
    public Text m_Title;
    public Text m_Info;
    public Image m_Icon;
    public ItemCardStar m_ItemCardStar;
    public Sprite ThankYou;
    private ItemBoxController m_ItemBoxController;


    public void setItemInfo(QuanotraDrawResult result)
    {
        // ItemBoxController is fetched on first use and cached.
        if (m_ItemBoxController == null)
            m_ItemBoxController = ItemBoxController.Instance;

        SSimpleItem item = result.getItem();
        if (item == null)
        {
            m_Title.text = StringTable_AMFConfig.instance.GetString(6010017);
            m_Info.text = StringTable_AMFConfig.instance.GetString(6010017);
            m_Icon.sprite = ThankYou;
            m_ItemCardStar.IsOpenLVstar(false);
            return;
        }
        ItemData tmp_ItemData = m_ItemBoxController.GetItem(item.getItemId());
        // An unknown item ID is logged and the card keeps its previous contents.
        if (tmp_ItemData == null)
        {
            Debuger.LogError("QUANOTRA setItemInfo itemBasic is null");
            return;
        }

        Sprite iconSprite = ItemBoxController.Instance.getItemIcon(tmp_ItemData.iconId);
        m_Icon.sprite = iconSprite;

        string name = string.Empty;
        string fundesc = string.Empty;
        string specialValue = string.Empty;
        switch (tmp_ItemData.classId)
        {
            // Classes 5 and 8 carry an amount in the first dynamic value, which fills the
            // placeholders in both name and description, e.g. 12000 becomes "12,000".
            case 5:
            case 8:
                {
                    specialValue = System.Convert.ToInt32(item.getDynamicValues()[0]).ToString("N0");
                    name = string.Format(tmp_ItemData.getItemName(), specialValue);
                    fundesc = string.Format(tmp_ItemData.getItemfunctionDesc(), specialValue);
                }
                break;
            // Class 10 lists its contents: each dynamic value is a contained item written on its
            // own line with its count, plus its refine level for class 6. The name is not set in
            // this branch.
            case 10:
                {
                    fundesc = StringTable_AMFConfig.instance.GetString(6003103) + "\n";
                    for (int i = 0; i < item.getDynamicValues().Count; i++)
                    {
                        SSimpleItem consist = item.getDynamicValues()[i] as SSimpleItem;
                        ItemData consistBasic = m_ItemBoxController.GetItem(consist.getItemId());
                        string consistName = string.Empty;

                        // Contained items of class 5 or 8 take their amount from their own first
                        // dynamic value.
                        if (consistBasic.classId == 8 || consistBasic.classId == 5)
                        {
                            string specialAddItemValue = ((int)consist.getDynamicValues()[0]).ToString("N0");
                            consistName = string.Format(consistBasic.getItemName(), specialAddItemValue);
                        }
                        else
                        {
                            consistName = consistBasic.getItemName();
                        }

                        if (consistBasic.classId == 6)
                        {
                            fundesc += string.Format(StringTable_AMFConfig.instance.GetString(6003104), consist.getRefineLevel(), consistName, consist.getCount()) + '\n';
                        }
                        else
                        {
                            fundesc += string.Format(StringTable_AMFConfig.instance.GetString(6003105), consistName, consist.getCount()) + '\n';
                        }
                    }
                }

                break;
            case 9:
                {
                    // Class 9 takes its name from getTREASURE_Name and its description from the
                    // fixed reward list.
                    name = m_ItemBoxController.getTREASURE_Name(item, tmp_ItemData);

                    fundesc = StringTable_AMFConfig.instance.GetString(6003103) + "\n";

                    for (int i = 0; i < tmp_ItemData.fixItemListClient.Count; i++)
                    {
                        fundesc += m_ItemBoxController.additemString(tmp_ItemData.fixItemListClient[i]);
                    }

                    // The VIP section is added only when a VIP level above zero is set and the VIP
                    // list has entries.
                    if (tmp_ItemData.extraGetVipLevel > 0 && tmp_ItemData.vipExtraGetItemListClient.Count > 0)
                    {
                        fundesc += string.Format(StringTable_AMFConfig.instance.GetString(6003106), tmp_ItemData.extraGetVipLevel) + "\n";

                        for (int i = 0; i < tmp_ItemData.vipExtraGetItemListClient.Count; i++)
                        {
                            fundesc += m_ItemBoxController.additemString(tmp_ItemData.vipExtraGetItemListClient[i]);
                        }
                    }
                }
                break;

            default:
                name = tmp_ItemData.getItemName();
                fundesc = tmp_ItemData.getItemfunctionDesc();
                break;
        }

        // A count above 1 is appended to the name, e.g. "Box" with count 3 gives "BoxX3".
        if (item.getCount() > 1)
        {
            m_Title.text = name + "X" + item.getCount().ToString();
        }
        else
        {
            m_Title.text = name;
        }
        m_Info.text = fundesc;

        // The refine level is always set, but the stars are visible only for class 6.
        int level = item.getRefineLevel();
        m_ItemCardStar.SetLv(level);
        if (tmp_ItemData.classId == 6)
        {
            m_ItemCardStar.IsOpenLVstar(true);
        }
        else
        {
            m_ItemCardStar.IsOpenLVstar(false);
        }
    }
}
