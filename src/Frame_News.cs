/*
 * Links this news frame's scroll view to its ScrollRectDragChild, and defines a holder for a
 * bulletin log time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Frame_News : MonoBehaviour
{

    public Text Text_Date;
    public Text Text_Title;
    public BulletinTitleInfo Info;
    public ScrollRect Context_ScrollRect;


    void Start()
    {
        // GetComponent returns null if the component is missing, and the next line then throws.
        ScrollRectDragChild child = gameObject.GetComponent<ScrollRectDragChild>();

        child.DragChildSet(Context_ScrollRect);

    }
}

public class BulletinUpdateLogs
{
    public long time;
}
