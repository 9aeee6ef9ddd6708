/*
 * Lays out a vertical list of entry frames as an accordion: choosing an entry opens a context
 * group beneath it, pushes the later frames down, and grows the group's height in Update.
 * Wait_SetFramePosition blanks the context view and, after 0.05 seconds, SetFramePosition moves
 * every frame, resizes this panel through SetContextSize, may align the scrollbar and restores
 * full alpha. m_nowTargetNumber keeps the open index between calls, with -1 meaning none is open.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PanelWithContext : MonoBehaviour
{
    public bool AutoAlignScrollbar = true;
    public bool Effect_ContextSmoothShow = true;
    public float ContextFrameSize = -37.5f;
    public float Context_Range = -62f;
    public GameObject Target_GO;
    public Vector2 Initial_Size;
    public Vector2 Target_Initial_Size;
    public GameObject[] MoveFrame;
    public GameObject Group_Context;
    public GameObject m_Panel;
    public RectTransform m_rtItem;
    public Scrollbar m_Context_Scrollbar;

    /// <summary>
    /// Current height of the context group while it opens; Update raises it toward
    /// Effect_Mask_ToRange and stops once they are equal.
    /// </summary>
    private float Effect_Mask = 0f;
    private float Effect_Mask_ToRange;
    private float ScollSpeed;
    private int m_nowTargetNumber = -1;
    public int Context_StartRange;

    public Text[] m_Context_View_Text;
    public Image[] m_Context_View_Image;

    private void Update()
    {
        if(Effect_Mask < Effect_Mask_ToRange)
        {
            Effect_Mask += Time.deltaTime * ScollSpeed;
            if (Effect_Mask >= Effect_Mask_ToRange)
            {
                Effect_Mask = Effect_Mask_ToRange;
            }
            Group_Context.GetComponent<RectTransform>().sizeDelta = new Vector2(Group_Context.GetComponent<RectTransform>().sizeDelta.x,Effect_Mask);
            // Speed doubles after each step, so from 10 it goes 20, 40, 80 and hits the 10000 cap
            // on the tenth doubling (10240).
            ScollSpeed += ScollSpeed;
            if (ScollSpeed >= 10000f)
            {
                ScollSpeed = 10000f;
            }
        }
    }

    private void SetContextSize()
    {
        if(m_nowTargetNumber >= 0 && m_nowTargetNumber <= (MoveFrame.Length - 1))
        {
            // While an entry is open, the width grows by the target's width change from
            // Target_Initial_Size, and the height adds both the target's height and
            // Target_Initial_Size.y.
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(Initial_Size.x + Target_GO.GetComponent<RectTransform>().sizeDelta.x - Target_Initial_Size.x, Initial_Size.y + Target_GO.GetComponent<RectTransform>().sizeDelta.y + Target_Initial_Size.y);
        }else
        { 
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(Initial_Size.x, Initial_Size.y);
        }
    }

    private void SetFramePosition(int p_nowTargetNumber)
    {
        // Reset first so each opening starts from zero height; with an empty MoveFrame the method
        // returns here and nothing moves.
        Effect_Mask = 0f;

        if (MoveFrame.Length <= 0)
            return;

        // Choosing the index that is already open closes it, as does any index outside MoveFrame.
        if(m_nowTargetNumber == p_nowTargetNumber || p_nowTargetNumber < 0 || p_nowTargetNumber > (MoveFrame.Length - 1))
        {
            Group_Context.SetActive(false);
            p_nowTargetNumber = m_nowTargetNumber = -1;
        }else
        {
            // Height is zeroed before the group is shown, so it appears closed until Update grows
            // it.
            Group_Context.GetComponent<RectTransform>().sizeDelta = new Vector2(Group_Context.GetComponent<RectTransform>().sizeDelta.x, 0f);
            Group_Context.SetActive(true);
            m_nowTargetNumber = p_nowTargetNumber;
        }

        SetContextSize();

        float tmpPosition = -19f;
        float tmpDystance = 0f;

        int i = 0;

        // Each frame sits one item height plus 1 below the previous: with an item height of 30,
        // frames land at -19, -50, -81; if entry 0 is open with a target height of 100 and
        // Context_Range -62, frame 1 drops to -212 and frame 2 to -243.
        for (i = 0; i < MoveFrame.Length; i++)
        {
            float MoveFrameFinalPosition = tmpPosition + tmpDystance;

            if (p_nowTargetNumber >= 0 && p_nowTargetNumber <= (MoveFrame.Length - 1))
            {
                if (i == p_nowTargetNumber) //開始有顯示 面版位置
                {
                    float m_Group_Context_Position = MoveFrameFinalPosition + Context_StartRange;
                    Group_Context.transform.localPosition = new Vector3(Group_Context.transform.localPosition.x, m_Group_Context_Position, Group_Context.transform.localPosition.z);

                    float ContextFrameTargetPosition = ContextFrameSize * p_nowTargetNumber;
                    if (AutoAlignScrollbar)
                    {
                        // The scroll position is derived from the entry index. For example, with a
                        // panel height of 500, index 2 and a frame size of -37.5, the value is
                        // (500 - 75) / 500.
                        m_Context_Scrollbar.value = (m_Panel.GetComponent<RectTransform>().rect.height + ContextFrameTargetPosition) / m_Panel.GetComponent<RectTransform>().rect.height;
                    }

                    // Context_Range is negative by default, so at -62 the group opens to the
                    // target's height plus 62.
                    Effect_Mask_ToRange = Target_GO.GetComponent<RectTransform>().rect.height - Context_Range;

                    if(!Effect_ContextSmoothShow)
                    {
                        // Without the smooth effect the mask starts one unit short of its goal,
                        // leaving Update only a short step to finish.
                        Effect_Mask = Effect_Mask_ToRange - 1f;
                    }

                    ScollSpeed = 10;

                    Group_Context.GetComponent<RectTransform>().sizeDelta = new Vector2(Group_Context.GetComponent<RectTransform>().sizeDelta.x, Effect_Mask);
                }
                else if (i == p_nowTargetNumber + 1)
                {
                    // The offset is also added to tmpDystance, so every later frame inherits it.
                    MoveFrameFinalPosition += -Target_GO.GetComponent<RectTransform>().sizeDelta.y + Context_Range;
                    tmpDystance += -Target_GO.GetComponent<RectTransform>().sizeDelta.y + Context_Range;
                }
            }else
            {
                // With nothing open, the scrollbar is reset to the top on every pass.
                m_Context_Scrollbar.value = 1f;
            }

            tmpDystance += -(m_rtItem.rect.height + 1f);
            MoveFrame[i].transform.localPosition = new Vector3(MoveFrame[i].transform.localPosition.x, MoveFrameFinalPosition, MoveFrame[i].transform.localPosition.z);
        }

        Set_Context_View_Color_Alpha(1f);
    }

    /// <summary>
    /// Changes only the alpha of every listed Text and Image, keeping each colour's RGB.
    /// </summary>
    public void Set_Context_View_Color_Alpha(float m_Alpha)
    {
        int k;

        for (k = 0; k < m_Context_View_Text.Length; k++)
        {
            m_Context_View_Text[k].color = new Color(m_Context_View_Text[k].color.r, m_Context_View_Text[k].color.g, m_Context_View_Text[k].color.b, m_Alpha);
        }
        for (k = 0; k < m_Context_View_Image.Length; k++)
        {
            m_Context_View_Image[k].color = new Color(m_Context_View_Image[k].color.r, m_Context_View_Image[k].color.g, m_Context_View_Image[k].color.b, m_Alpha);
        }
    }

    /// <summary>
    /// Holds the id until the delayed Start_SetFramePosition runs, since a string-based Invoke
    /// passes no arguments.
    /// </summary>
    private int waitSave_button_id;

    public void Wait_SetFramePosition(int button_id)
    {
        Set_Context_View_Color_Alpha(0f);

        Group_Context.SetActive(true);
        // Cancelling a pending call means several calls within 0.05 seconds apply only the last
        // id.
        if (IsInvoking("Start_SetFramePosition"))
        {
            CancelInvoke("Start_SetFramePosition");
        }
        waitSave_button_id = button_id;
        Invoke("Start_SetFramePosition", 0.05f);
    }

    void Start_SetFramePosition()
    {
        SetFramePosition(waitSave_button_id);
    }
}
