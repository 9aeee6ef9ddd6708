/*
 * Holds the inspector-assigned sprites, fonts, colours and group transforms for the daily reward
 * panel, and exposes them through read-only properties. Awake walks the children of the day, bar
 * and reward groups in hierarchy order and wraps each child in a Day, Bar or Reward struct, so a
 * child's sibling position becomes its index in DailyRewardUI. The structs find their parts by
 * fixed child positions, so reordering children inside a prefab changes which image, particle or
 * label the panel drives.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class DailyRewardUIViewModel : MonoBehaviour
{
    #region struct
    /// <summary>
    /// A day marker: child 1 holds the status image whose sprite SetDaysStatus swaps, and the child
    /// named Effect is the highlight that SetNowAnimation toggles.
    /// </summary>
    public struct Day
    {
        public Image image;
        public GameObject effect;
        public Day(Transform whitchDay)
        {
            image = whitchDay.GetChild(1).GetComponent<Image>();
            effect = whitchDay.Find("Effect").gameObject;
        }
    }

    /// <summary>
    /// A progress bar: its own Image is the fill, and child 0 is the particle that DailyRewardUI
    /// slides along as the bar fills.
    /// </summary>
    public struct Bar
    {
        public Image image;
        public GameObject particle;
        public Bar(Transform whitchBar)
        {
            image = whitchBar.GetComponent<Image>();
            particle = whitchBar.GetChild(0).gameObject;
        }
    }

    /// <summary>
    /// A reward widget: child 0 is the coin icon, child 1 the gold amount label and child 2 the
    /// received marker. The explicit cast throws InvalidCastException if the transform is not a
    /// RectTransform.
    /// </summary>
    public struct Reward
    {
        public GameObject gameObject;
        public RectTransform rectTransform;
        public Image coin;
        public Text Reward_Money;
        public GameObject Reward_get;
        public Reward(Transform whitchReward)
        {  
            gameObject = whitchReward.gameObject;
            rectTransform= (RectTransform)whitchReward;
            coin = whitchReward.GetChild(0).GetComponent<Image>();
            Reward_Money = whitchReward.GetChild(1).GetComponent<Text>();
            Reward_get = whitchReward.GetChild(2).gameObject;
        }
    }
    #endregion

    #region inspector elements

    [SerializeField] private Sprite _barSprite;
    /// <summary>
    /// Indexed 0 for unreached days, 1 for reached days and 2 for day five, so it needs at least
    /// three entries.
    /// </summary>
    [SerializeField] private Sprite[] _daySprites;
    [SerializeField] private Transform _groupDays;
    [SerializeField] private Transform _groupBars;
    [SerializeField] private Transform _groupRewards;
    /// <summary>
    /// DailyRewardUI maps a clicked widget to its day by its position in this list, so the list
    /// order must match the day order.
    /// </summary>
    [SerializeField] private List<GameObject> _ListRewards;
    [SerializeField] private GameObject _RewardLuckCard;
    [SerializeField] private Button _btnClose;
    [SerializeField] private Sprite _flag;
    [SerializeField] private Font _fontNormal;
    [SerializeField] private Font _fontGray;
    [SerializeField] private Sprite _rewardnormal;
    [SerializeField] private Sprite _rewardgray;
    [SerializeField] private Sprite _coinnormal;
    [SerializeField] private Sprite _coingray;
    [SerializeField] private Color _LuckCardTextColor;
    [SerializeField] private Color _LuckCardGrayColor;
    /// <summary>
    /// Clicking the mask closes the panel, just like btnClose.
    /// </summary>
    [SerializeField] private Button _blackmask;
    #endregion

    #region parameters
    [HideInInspector]
    public List<GameObject> ListRewards
    {
        get
        {
            return _ListRewards;
        }
    }

    [HideInInspector]
    public Color LuckCardTextColor
    {
        get
        {
            return _LuckCardTextColor;
        }
    }

    [HideInInspector]
    public Color LuckCardGrayColor
    {
        get
        {
            return _LuckCardGrayColor;
        }
    }
    [HideInInspector]
    public Button Blackmask
    {
        get
        {
            return _blackmask;
        }
    }

    private int index;
    /// <summary>
    /// Channels are given as 0-255 bytes and converted to Color through Color32.
    /// </summary>
    private Color _green = new Color32(91, 234, 116, 255);
    private Color _blue = new Color32(53,129,204,255);

    [HideInInspector]
    public List<Day> days = new List<Day>();
    [HideInInspector]
    public List<Bar> bars = new List<Bar>();
    [HideInInspector]
    public List<Reward> rewards = new List<Reward>();

    #endregion

    #region property

    public Color green
    {
        get
        {
            return this._green;
        }
    }
    public Color blue
    {
        get
        {
            return this._blue;
        }
    }
    public Sprite barSprite
    {
        get
        {
            return this._barSprite;
        }
    }
    public Sprite[] daySprites
    {
        get
        {
            return this._daySprites;
        }
    }
    public Button btnClose
    {
        get
        {
            return this._btnClose;
        }
    }
    public Sprite flag
    {
        get
        {
            return this._flag;
        }
    }

    public Font fontNormal {
      get
        {
            return this._fontNormal;
        }
    }

    public Font fontGray
    {
        get
        {
            return this._fontGray;
        }
    }

    public Sprite rewardnormal {
        get
        {
            return this._rewardnormal;
        }
    }

    public Sprite rewardgray
    {
        get
        {
            return this._rewardgray;
        }
    }

    public Sprite coinnormal
    {
        get
        {
            return this._coinnormal;
        }
    }

    public Sprite coingray
    {
        get
        {
            return this._coingray;
        }
    }

    public GameObject RewardLuckCard
    {
        get
        {
            return _RewardLuckCard;
        }
    }
    #endregion

    private Sequence[] bar = new Sequence[4];
    #region Unity methods
    /// <summary>
    /// The lists are only appended to, so they hold exactly the children present at Awake; children
    /// added later are not picked up.
    /// </summary>
    private void Awake()
    {
        foreach (Transform tf in _groupDays)
        {
            days.Add(new Day(tf));
        }
        foreach (Transform tf in _groupBars)
        {
            bars.Add(new Bar(tf));
        }

        foreach (Transform tf in _groupRewards)
        {
            rewards.Add(new Reward(tf));
        }
    }
    #endregion
}
