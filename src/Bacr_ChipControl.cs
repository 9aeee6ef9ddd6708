/*
 * Draws one chip stack from head, body and shadow images; SetNum turns a count into the body's
 * fill amount and the head's height.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bacr_ChipControl : MonoBehaviour
{
    public Image head, body, shadow;
    public byte SelfPos;
    private byte Num;
    private byte Kind;
    public float Local_x;
    public float Local_y;
    private bool ignoreUpdate = false;

    public byte ColorKind
    {
        get
        {
            return Kind;
        }
        set
        {
            Kind = value;
        }
    }

    public byte GetNum()
    {
        return Num;
}
    public void SetNum(byte num)
    {
        Num = num;
        // Each unit adds 0.055 to the fill and 7 to the head's y. For num 4 the fill is 0.42 and
        // the head sits at y -3.
        body.fillAmount = 0.2f + 0.055f * num;
        head.transform.localPosition = new Vector3(0f,-31f + 7f*num, 0f);
    }
    
    public void SetShadow(bool toggle)
    {
       
        shadow.enabled = toggle; 
    }
    public void SetSprite(Sprite s_head, Sprite s_body)
    {
        head.sprite = s_head;
        body.sprite = s_body;
    }
}
