/*
 * Assigns draw results to item displays matched to card objects, then turns a camera on for 0.1 s
 * before switching it off again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Quanotra_TextureController : MonoBehaviour
{
    public Quanotra_itemInfo[] itemInfos;
    public Camera m_camera;
    IEnumerator iEnumerator;
    public void setItemInfo(Cardmove drawCard, List<GameObject> allCard, List<QuanotraDrawResult> drawItems, List<QuanotraDrawResult> restOfItems)
    {
        int restNumber = 0;
        for (int i = 0; i < allCard.Count; i++)
        {
            //抽中牌跟選中牌的實物物件相同化
            if (drawCard != null && drawItems != null && drawCard.gameObject == allCard[i])
            {
                //抽中項目
                itemInfos[getNum(allCard[i])].setItemInfo(drawItems[0]);
            }
            else
            
            {
                itemInfos[getNum(allCard[i])].setItemInfo(restOfItems[restNumber]);
                restNumber++;
            }
        }
        m_camera.enabled = true;
        InvokeAction.InvokeCoroutine(this, () => {
            m_camera.enabled = false;
        },0.1f);
    }

    /// <summary>
    /// Stopping the pending coroutine first keeps an earlier timer from switching the camera off
    /// early, so each call gets a full 0.1 s.
    /// </summary>
    public void OpenCamera() 
    {
        if (iEnumerator != null)
        {
            StopCoroutine(iEnumerator);
        }
        m_camera.enabled = true;
        iEnumerator = InvokeAction.InvokeCoroutine(this,()=> { 
            m_camera.enabled = false;
        },0.1f);
    }

    private int getNum(GameObject obj) 
    {
        // Keeps only the digits of the object's name, e.g. "Card_1_2" gives 12; a name without
        // digits makes int.Parse throw.
        string str = System.Text.RegularExpressions.Regex.Replace(obj.gameObject.name, "[^0-9]", "");
        int num = int.Parse(str);
        return num;
    }
}
