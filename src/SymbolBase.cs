using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One reel cell of LNSN: an image that shows the first frame of one of its child sprite animations.
/// </summary>
public class SymbolBase : MonoBehaviour
{
    public Image image;

    [SerializeField]
    protected LNSNSprite[] m_spriteAry;

    public LNSNSprite[] PsdnSpriteAry
    {
        get
        {
            if (m_spriteAry == null || m_spriteAry.Length == 0)
            {
                m_spriteAry = gameObject.GetComponentsInChildren<LNSNSprite>();
            }
            return m_spriteAry;
        }
    }

    public LNSNSprite currentSprite;

    public void Init()
    {
        if (image == null)
        {
            image = gameObject.GetComponent<Image>();
        }
    }

    public void SetSprite(int p_index)
    {
        currentSprite = PsdnSpriteAry[p_index];
        if (currentSprite.spriteList.Count > 0)
        {
            image.sprite = currentSprite.spriteList[0];
        }
    }

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
    }
}
