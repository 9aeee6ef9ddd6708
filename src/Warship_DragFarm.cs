/*
 * Lets a pointer drag a bar (m_Farm) vertically between four fixed Y stops while the game is not
 * playing. During the drag, UpMask is sized from the higher bar's top edge and DownMask from the
 * lower bar's bottom edge, counting this bar and its pair. A press raises the full mask, hides all
 * lines and kills running tweens. Dragging moves the bar within the stop range, and release snaps
 * it to the nearest stop with a tween, recording the stop index in now_posStage.
 * SpinSetOnPointerUp snaps without animation, and SetLastFarmPos restores a given stop. The
 * highlight methods swap materials and text colours on this bar and its pair.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Warship_DragFarm : MonoBehaviour {

    public GameObject m_Farm;                   //本尊拖拉管實體
    public Image m_FarmImage;                   //本尊拖拉管圖片
    public GameObject m_LineMask;               //還原為未點選時會被遮住
    public GameObject m_Mask;                   //全局遮罩而已
    public WarshipGameMain m_GameMain;          //遊戲主程式
    public Material Shadow;                      //Farms陰影

    public GameObject Other_Farm;               //另一管
    public Image Other_FarmImage;               //另一管圖片
    public Warship_DragFarm Other_DragFarm;     //另一管腳本

    public Image UpMask;                        //拖拉時使用，拖拉管的方形圖片(往上)
    public Image DownMask;                      //拖拉時使用，拖拉管的方形圖片(往下)
    public Image DoubleMask;                    //拖拉管相同時使得他有螢光字

    public Text betText;                     //此管子的倍數
    public float m_Speed = 0.3f;                //Donwen動畫時間
    public GameObject Effect_Obj;               //特效物件
    float deltaY;
    /// <summary>
    /// Stop Y positions from top to bottom, 80 units apart. now_posStage indexes this array.
    /// </summary>
    int[] pos = { 108, 28, -52, -132 };         //腳本Y軸
    int now_posStage = 0;
    float FarmHight = 0;

    public int getPosStage
    {
        get { return now_posStage; }
    }



    private void OnEnable()
    {
        // FarmHight is the bar's height, used to find mask edges at y plus or minus FarmHight/2.
        FarmHight = m_FarmImage.rectTransform.sizeDelta.y;
        deltaY = m_Farm.transform.localPosition.y;
        m_LineMask.SetActive(false);
        m_Mask.SetActive(false);
    }
    /// <summary>
    /// 滑鼠拖拉
    /// </summary>
    public void OnMouseDrag(BaseEventData data)
    {
        if (m_GameMain.isPlaying)
            return;
        PointerEventData pointerData = (PointerEventData)data;

        //自己加速
        if (m_Farm.transform.localPosition.y + pointerData.delta.y >= pos[3])
            if (m_Farm.transform.localPosition.y + pointerData.delta.y <= pos[0])
            {
                m_Farm.transform.localPosition = new Vector3(m_Farm.transform.localPosition.x,
                    m_Farm.transform.localPosition.y + pointerData.delta.y,
                    m_Farm.transform.localPosition.z);
            }

        // UpMask height is 245 minus the top edge of whichever bar is higher. For example, with
        // this bar at 108, the other bar lower and FarmHight 80, the height is 245 - 148 = 97.
        UpMask.rectTransform.sizeDelta = new Vector2(UpMask.rectTransform.sizeDelta.x, 245 -
            (m_Farm.transform.localPosition.y >= Other_Farm.transform.localPosition.y ?
            m_Farm.transform.localPosition.y + FarmHight / 2 : Other_Farm.transform.localPosition.y + FarmHight / 2));

        // DownMask height is 270 plus the bottom edge of the lower bar. For example, a lower bar
        // at -132 with FarmHight 80 gives 270 - 172 = 98.
        DownMask.rectTransform.sizeDelta = new Vector2(DownMask.rectTransform.sizeDelta.x, 270 +
            (m_Farm.transform.localPosition.y <= Other_Farm.transform.localPosition.y ?
            m_Farm.transform.localPosition.y - FarmHight / 2 : Other_Farm.transform.localPosition.y - FarmHight / 2));


        deltaY += pointerData.delta.y;

    }

    /// <summary>
    /// 單點
    /// </summary>
    public void OnPointerUp()
    {
        if (m_GameMain.isPlaying)
            return;

        // Snaps to the nearest stop using midpoints from integer division: 68, -12 and -92. A
        // release at y = 70 goes to stop 0 (108), and one at y = 0 goes to stop 1 (28).
        if (m_Farm.transform.localPosition.y >= (pos[0] + pos[1]) / 2)
        {
            m_Farm.transform.DOLocalMoveY(pos[0], m_Speed).OnComplete(() =>
            {
                setDoubleMAsk();
            });
            // setUpDownMask reads only the y of this vector. The masks tween toward the stop over
            // the same m_Speed as the bar.
            setUpDownMask(new Vector2(UpMask.rectTransform.sizeDelta.x, pos[0]));
            now_posStage = 0;
        }
        else if (m_Farm.transform.localPosition.y < (pos[0] + pos[1]) / 2 &&
                m_Farm.transform.localPosition.y >= (pos[1] + pos[2]) / 2)
        {
            m_Farm.transform.DOLocalMoveY(pos[1], m_Speed).OnComplete(() =>
            {
                setDoubleMAsk();
            });
            setUpDownMask(new Vector2(UpMask.rectTransform.sizeDelta.x, pos[1]));
            now_posStage = 1;
        }
        else if (m_Farm.transform.localPosition.y < (pos[1] + pos[2]) / 2 &&
            m_Farm.transform.localPosition.y >= (pos[2] + pos[3]) / 2)
        {
            m_Farm.transform.DOLocalMoveY(pos[2], m_Speed).OnComplete(() =>
            {
                setDoubleMAsk();
            });
            setUpDownMask(new Vector2(UpMask.rectTransform.sizeDelta.x, pos[2]));
            now_posStage = 2;
        }
        else
        {
            m_Farm.transform.DOLocalMoveY(pos[3], m_Speed).OnComplete(() =>
            {
                setDoubleMAsk();
            });
            setUpDownMask(new Vector2(UpMask.rectTransform.sizeDelta.x, pos[3]));
            now_posStage = 3;
        }
        // Lowers the full mask raised in OnPinterClickDown.
        m_Mask.SetActive(false);
    }


    void setDoubleMAsk()
    {
    }



    /// <summary>
    ///<para> 拖拉管使用，拖拉時，這會遮住連線因為不想有被誤認為，真正的連線()</para>
    ///<para> Vector2 sizeDelta 把現在 自己 和 對方位置 傳進來</para>
    /// </summary>
    void setUpDownMask(Vector2 sizeData, bool isDoTween = true)
    {

        // Uses the same sizing as during a drag, but from the target y for this bar instead of its
        // current position, so the masks end where the bar lands. The other bar's current position
        // is used as it is.
        Vector2 UpData = new Vector2(UpMask.rectTransform.sizeDelta.x, 245 -
            (sizeData.y >= Other_Farm.transform.localPosition.y ?
            sizeData.y + FarmHight / 2 : Other_Farm.transform.localPosition.y + FarmHight / 2));

        Vector2 DownData = new Vector2(DownMask.rectTransform.sizeDelta.x, 270 +
            (sizeData.y <= Other_Farm.transform.localPosition.y ?
            sizeData.y - FarmHight / 2 : Other_Farm.transform.localPosition.y - FarmHight / 2));

        // SpinSetOnPointerUp passes false, so the sizes are set at once with no tween.
        if (isDoTween)
        {
            UpMask.rectTransform.DOSizeDelta(UpData, m_Speed);
            DownMask.rectTransform.DOSizeDelta(DownData, m_Speed);
        }
        else
        {
            UpMask.rectTransform.sizeDelta = UpData;
            DownMask.rectTransform.sizeDelta = DownData;
        }
    }

    public void OnPinterClickDown()
    {
        if (m_GameMain.isPlaying) return;
        m_Mask.SetActive(true);
        m_GameMain.ShowFarmsAllLine(false);
        // Stops any snap tween still moving the bar so it does not keep moving during the drag.
        // SetAsLastSibling then draws this bar above its siblings.
        m_Farm.transform.DOKill();
        m_Farm.gameObject.transform.SetAsLastSibling();
    }


    /// <summary>
    ///<para>盤面結束後，拖拉管將回到上一次所在的位子</para> 
    /// </summary>
    public void SetLastFarmPos(int num)
    {
        // num must be 0..3, or pos throws IndexOutOfRangeException.
        m_Farm.transform.localPosition = new Vector3(m_Farm.transform.localPosition.x, pos[num], m_Farm.transform.localPosition.z);
        now_posStage = num;
        setUpDownMask(new Vector2(UpMask.rectTransform.sizeDelta.x, pos[num]));
        setDoubleMAsk();

    }


    /// <summary>連線會被遮住</summary>
    public void ShowLineMask(bool isShow)
    {
        m_LineMask.SetActive(isShow);
    }

    public void SetFarmHighLight(bool isHighLight, bool isOtherDownLight = false, bool isOtherHightLight = false)
    {
        if (isHighLight)
        {
            // Highlighting moves the effect object and then the bar to the end of the sibling
            // order so both draw on top, then applies the shared highlight material.
            betText.color = new Color(1, 1, 1);
            Effect_Obj.transform.SetAsLastSibling();
            m_Farm.gameObject.transform.SetAsLastSibling();
            m_FarmImage.material = UtilityConfig.GetGameSetting().HightLightMat;
        }
        else
        {
            m_FarmImage.material = null;
        }

        // The other bar is first dimmed or undimmed by isOtherDownLight. isOtherHightLight then
        // overrides that by undimming it and giving it the highlight material.
        Other_DragFarm.setDownLight(isOtherDownLight);

        if (isOtherHightLight)
        {
            Other_DragFarm.setDownLight(false);
            Other_FarmImage.material = UtilityConfig.GetGameSetting().HightLightMat;
        }

    }

    public void SetBetCount(int betcount)
    {
        // Shows twice the bet count, so 5 shows "10" and 0 shows empty text.
        betText.text = betcount == 0 ? string.Empty : (betcount * 2).ToString();
    }



    /// <summary>如果此管陰影被遮住，陰影也會顯示在另一管的大頭圖前面，所以當對方要亮人，會從這跳下(暗)</summary>
    public void setDownLight(bool isDownLight)
    {
        // Dimming uses the Shadow material and grey text. Undimming clears the material, which
        // also removes any highlight material on this image.
        if (isDownLight)
        {
            m_FarmImage.material = Shadow;
            betText.color = new Color(0.3f, 0.3f, 0.3f);

        }
        else
        {
            m_FarmImage.material = null;
            betText.color = new Color(1, 1, 1);
        }
    }

    public void SpinSetOnPointerUp()
    {
        // Uses the same midpoint rules as OnPointerUp, but sets the position and masks at once
        // with no tween.
        if (m_Farm.transform.localPosition.y >= (pos[0] + pos[1]) / 2)
        {
            m_Farm.transform.localPosition = new Vector3(m_Farm.transform.localPosition.x, pos[0], m_Farm.transform.localPosition.z);
            setUpDownMask(new Vector2(UpMask.rectTransform.sizeDelta.x, pos[0]), false);
            now_posStage = 0;
        }
        else if (m_Farm.transform.localPosition.y < (pos[0] + pos[1]) / 2 &&
                m_Farm.transform.localPosition.y >= (pos[1] + pos[2]) / 2)
        {
            m_Farm.transform.localPosition = new Vector3(m_Farm.transform.localPosition.x, pos[1], m_Farm.transform.localPosition.z);
            setUpDownMask(new Vector2(UpMask.rectTransform.sizeDelta.x, pos[1]), false);
            now_posStage = 1;
        }
        else if (m_Farm.transform.localPosition.y < (pos[1] + pos[2]) / 2 &&
            m_Farm.transform.localPosition.y >= (pos[2] + pos[3]) / 2)
        {
            m_Farm.transform.localPosition = new Vector3(m_Farm.transform.localPosition.x, pos[2], m_Farm.transform.localPosition.z);
            setUpDownMask(new Vector2(UpMask.rectTransform.sizeDelta.x, pos[2]), false);
            now_posStage = 2;
        }
        else
        {
            m_Farm.transform.localPosition = new Vector3(m_Farm.transform.localPosition.x, pos[3], m_Farm.transform.localPosition.z);
            setUpDownMask(new Vector2(UpMask.rectTransform.sizeDelta.x, pos[3]), false);
            now_posStage = 3;
        }
        m_Mask.SetActive(false);
    }



}
