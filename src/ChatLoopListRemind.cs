/*
 * A banner over a chat loop list. Set shows it only for non-empty text. It hides when tapped,
 * which also scrolls the list toward its end, or when the scroll position reaches the bottom.
 */
using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;

public class ChatLoopListRemind : MonoBehaviour
{
    [SerializeField]
    private LoopListView2 looplist;
    [SerializeField]
    private Text text;

    public void OnRemindClick()
    {
        // int.MaxValue is passed as the item index to aim at the end of the list.
        this.looplist.MovePanelToItemIndex(int.MaxValue, 0);

        this.gameObject.SetActive(false);
    }

    public void OnScrollRectValueChange(Vector2 vector)
    {
        // A vertical normalized ScrollRect position of 0 is the bottom.
        if (vector.y <= 0)
        {
            this.gameObject.SetActive(false);
        }
    }

    public void Set(string remind)
    {
        this.text.text = remind;

        this.gameObject.SetActive(!string.IsNullOrEmpty(remind));
    }
}
