/*
 * Moves a UI object to follow the mouse while dragging, clamped so its centre stays a margin
 * inside the screen. The Button, if present, is non-interactable between OnBeginDrag and
 * OnEndDrag.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDragController : MonoBehaviour
{
    private RectTransform objRect;
    private Button objButton;
    private float objhelfWidth;
    private float objhelfHeight;
    private float maxScreenWidth;
    private float minScreenWidth;
    private float maxScreenHeight;
    private float minScreenHeight;
    /// <summary>
    /// Extra margins in screen pixels, added beyond half the object's size.
    /// </summary>
    private float constPosX = 15f;
    private float constPosY = 20f;
    void Awake()
    {
        objRect = transform.GetComponent<RectTransform>();
        objButton = transform.GetComponent<Button>();

        // Bounds are computed once from the rect size and the screen size at Awake. For example,
        // with width 100, the half-width is 50, minScreenWidth is 65, and on a 1920-pixel screen
        // maxScreenWidth is 1855.
        objhelfWidth = objRect.rect.width*0.5f;
        objhelfHeight = objRect.rect.height*0.5f;
        maxScreenWidth = Screen.width - (objhelfWidth+constPosX);
        minScreenWidth = objhelfWidth + constPosX;
        maxScreenHeight = Screen.height - (objhelfHeight+constPosY);
        minScreenHeight = objhelfHeight + constPosY;
    }

    public void OnBeginDrag(){
        if (objButton!=null)
        {
            objButton.interactable = false;
        }
    }
    public void OnEndDrag(){
        if (objButton!=null)
        {
            objButton.interactable = true;
        }
    }

    public void OnDrag(){
        float x = Input.mousePosition.x ;
        float y = Input.mousePosition.y ;

        // Clamping keeps the object's centre inside the margins, so the whole rect stays visible.
        if (x > maxScreenWidth)
            x = maxScreenWidth;
        if (x < minScreenWidth )
            x = minScreenWidth;
        if (y > maxScreenHeight)
            y = maxScreenHeight;
        if (y < minScreenHeight)
            y = minScreenHeight;

        // The z value is the distance from the main camera at which the screen point is turned
        // into a world position.
        Vector3 temp = new Vector3(x, y , 100f);
        transform.position = Camera.main.ScreenToWorldPoint (temp);

        if (Input.touchCount > 0)
        {
             // 觸控開始
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // 射出一道射線
                Ray ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
            }
        }
    }
}
