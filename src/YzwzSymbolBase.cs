/*
 * Displays a symbol from a set of YzwzSpriteBase animations by showing the first frame of the
 * chosen one. SetSprite picks the entry, keeps it as currentSprite for GetSprite, and stores
 * symbolId as one less than the index. Init fills in missing Image and RectTransform references.
 */
using UnityEngine;
using UnityEngine.UI;

public class YzwzSymbolBase : MonoBehaviour
{
    private RectTransform m_RT;
    public bool IsBigSymbol;
    public Image image;

    private int symbolId;

    public int SymbolId
    {
        get { return symbolId; }
        set { symbolId = value; }
    }

    [SerializeField] [Header("控制序列圖的腳本清單")]
    protected YzwzSpriteBase[] m_spriteAry;

    private int spriteAryLen;

    /// <summary>
    /// Fills itself from child components only when the field is null.
    /// </summary>
    public YzwzSpriteBase[] m_SpriteAry
    {
        get
        {
            if (m_spriteAry == null)
            {
                m_spriteAry = gameObject.GetComponentsInChildren<YzwzSpriteBase>();
            }

            return m_spriteAry;
        }
        set { m_spriteAry = value; }
    }

    public void Init()
    {
        if (image == null)
        {
            image = gameObject.GetComponent<Image>();
        }

        if (m_RT == null)
        {
            m_RT = gameObject.GetComponent<RectTransform>();
        }

        RectTransform p_parentRT = gameObject.transform.parent.GetComponent<RectTransform>();

        // Reads the field, not the lazy property, so m_spriteAry must be assigned before Init
        // runs.
        spriteAryLen = m_spriteAry.Length;
    }

    public YzwzSpriteBase currentSprite;

    protected virtual void Start()
    {
    }

    public void SetSprite(int p_index, int p_idxMin, int p_idxMax)
    {
        // Indexes that equal p_idxMin - 1 or exceed p_idxMax - 1 fall back to 0. With min 1 and
        // max 10, index 10 becomes 0 and index 9 is kept. Values below p_idxMin - 1 are not
        // caught.
        if (p_index == p_idxMin - 1 || p_index > p_idxMax - 1)
        {
            p_index = 0;
        }

        // The fallback index 0 gives a symbolId of -1.
        symbolId = p_index - 1;
        image.sprite = m_spriteAry[p_index].spriteList[0];
        currentSprite = m_spriteAry[p_index];
    }

    public YzwzSpriteBase GetSprite()
    {
        return currentSprite;
    }

    protected virtual void Update()
    {
    }
}
