/*
 * Slides a bar of action buttons in and out, and shows only the eat, pong, kong, ready and win
 * buttons that are allowed. Awake caches the root's starting position, and the Show setter needs
 * it to compute both the slid-in and the resting x.
 */
using DG.Tweening;
using UnityEngine;

public class EatPonBar : MonoBehaviour
{
    public GameObject root;
    public GameObject bar;
    public GameObject eatBtn;
    public GameObject pongBtn;
    public GameObject kongBtn;
    public GameObject readyBtn;
    public GameObject winBtn;

    private Vector2 initPos;

    private bool show;
    private bool eat;
    private bool pong;
    private bool kong;
    private bool ready;
    private bool win;

    public bool Show
    {
        get { return show; }
        set
        {
            // Setting the same value again does nothing, so no extra tween starts.
            if (show == value)
            {
                return;
            }

            show = value;

            bar.SetActive(show);

            Vector2 v = root.GetComponent<RectTransform>().anchoredPosition;
            v.x = initPos.x;
            // When shown, the root eases to 690 units left of its cached x over 0.3 s. When
            // hidden, it eases back to the cached x.
            v.x += show ? -690 : 0;

            var tween = root.transform.DOLocalMoveX(v.x, 0.3f).SetEase(Ease.OutCubic);
        }
    }

    public bool Eat
    {
        get { return eat; }
        set
        {
            eat = value;
            eatBtn.SetActive(Eat);
        }
    }

    public bool Pong
    {
        get { return pong; }
        set
        {
            pong = value;
            pongBtn.SetActive(pong);
        }
    }

    public bool Kong
    {
        get { return kong; }
        set
        {
            kong = value;
            kongBtn.SetActive(kong);
        }
    }

    public bool Ready
    {
        get { return ready; }
        set
        {
            ready = value;
            readyBtn.SetActive(ready);
        }
    }

    public bool Win
    {
        get { return win; }
        set
        {
            win = value;
            winBtn.SetActive(win);
        }
    }

    private void Awake()
    {
        initPos = root.GetComponent<RectTransform>().anchoredPosition;
    }

    /// <summary>
    /// Writes all five flags through their setters, so each button's active state matches its flag.
    /// </summary>
    public void SetButtonClickable(bool eat, bool pong, bool kong, bool ready, bool win)
    {
        Eat = eat;
        Pong = pong;
        Kong = kong;
        Ready = ready;
        Win = win;
    }
}
