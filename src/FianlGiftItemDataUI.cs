/*
 * Shows an item's name, icon and function description by activating its own GameObject and filling
 * the fields from the given ItemData; closing only deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FianlGiftItemDataUI : MonoBehaviour
{
    [SerializeField] Text itemName;
    [SerializeField] Text itemDescText;
    [SerializeField] Image itemIconImg;
    void Start()
    {
        
    }
    void Update()
    {
        
    }
    public void OpenUI(ItemData p_data)
    {
        gameObject.SetActive(true);
        itemName.text = p_data.getItemName();
        itemIconImg.sprite = ItemBoxController.Instance.getItemIcon(p_data.iconId);
        itemDescText.text = p_data.getItemfunctionDesc();
    }
    public void CloseUI()
    {
        gameObject.SetActive(false);
    }
}
