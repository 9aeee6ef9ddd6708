/*
 * Scales mainUI so that it fits the orthographic view of the main camera. The screen size at
 * startup is taken as the design size, and the scale is recomputed whenever the screen aspect
 * ratio changes.
 */
using UnityEngine;

public class UIScaler : MonoBehaviour
{
    public GameObject mainUI;
    public float widthUI;
    public float heightUI;
    private float uiAspect;
    /// <summary>
    /// Because this starts at −1, which no real aspect ratio can equal, the scale is applied on the
    /// first Update.
    /// </summary>
    private float windowAspect = -1;
    Vector3 localScale = new Vector3(1f, 1f, 1f);

    void Start()
    {
        widthUI = Screen.width;
        heightUI = Screen.height;
        uiAspect = widthUI / heightUI;
    }

    void Update()
    {
        float currentAspect = (float)Screen.width / (float)Screen.height;
        if (windowAspect != currentAspect)
        {
            windowAspect = currentAspect;
            //現在尺寸的基準值
            float orthoHeight = Camera.main.orthographicSize * 2;
            float orthoWidth = orthoHeight * windowAspect;
            //本次改變的寬或高*改變所需的Scale(orthoWidth / widthUI) = 本次改變的寬或高*升降比例(設計尺寸/現在尺寸)
            // 若現在尺寸要更大,比例要改成小於1
            float rate;
            // If the screen is now narrower than the startup aspect, the UI is fitted by width;
            // otherwise it is fitted by height. For example, with a start size of 1920×1080 and
            // orthographicSize 5, the rate is 10/1080 ≈ 0.00926. At a 4:3 aspect, orthoWidth is
            // about 13.33, so the rate is 13.33/1920 ≈ 0.00694.
            if (uiAspect > windowAspect)
            {
                rate = orthoWidth / widthUI;
            }
            else
            {
                rate = orthoHeight / heightUI;
            }
            // Only x and y are scaled; z stays at 1.
            localScale.x = rate;
            localScale.y = rate;
            //放大MainUI
            mainUI.transform.localScale = localScale;
        }
    }
}
