/*
 * A box in the vault grid that the player opens to reveal either a score or an item. A click is
 * ignored while gamemain.isClick is set; otherwise it is passed to gamemain.BoxClick, and the box
 * hides its button and shows its background. SetScore then shows the result. A non-negative score
 * is shown as a number that floats up, resets and fades out. A negative score means an item, and
 * the icon is picked from the vault type. With isSetAll the final sprite is shown without
 * animation, and the box is locked open.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Holmes_VAULT_Box : MonoBehaviour
{
    public Holmes_VAULT gamemain;
    public Button m_Btn;
    public Image m_Item;
    public Image Choose;
    public Text Score;
    public GameObject[] Effects;
    public Sprite[] BaseItems;
    public GameObject BG;
    private void OnEnable()
    {
        // Each time the box is enabled it starts closed: no text, no item, no background, and the
        // button showing.
        Score.text = string.Empty;
        m_Item.gameObject.SetActive(false);
        BG.SetActive(false);
        m_Btn.gameObject.SetActive(true);
    }
    public void SetScore(Holmes_VAULT.VAULTtype type, long score, bool isSetAll = false)
    {
        if (score >= 0)
        {
            Score.text = score.ToString();
            // The text is placed at its base position before the float-up tween, so each reveal
            // starts from the same spot.
            Score.transform.localPosition = new Vector3(-4.2f, 0f, 0f);
            setSprite(1);
            if (!isSetAll)
            {
                Score.transform.DOLocalMoveY(40, 0.5f).OnComplete(delegate ()
                {
                    Score.text = string.Empty;
                    // The text and position are cleared when the tween ends, so the number shows
                    // only for the half-second float.
                    Score.transform.localPosition = new Vector3(-4.2f, 0f, 0f);
                });
                setEffect(1);
                ImageFadeOut(1);
            }
        }
        else
        {
            Score.text = string.Empty;
            setItemIcon(type, isSetAll);
        }
        if (isSetAll)
        {
            m_Btn.gameObject.SetActive(false);
            BG.SetActive(true);
        }
    }
    private void setItemIcon(Holmes_VAULT.VAULTtype type, bool isSetAll = false)
    {
        // The value is used as an index into both Effects and BaseItems, so the key maps to 2, the
        // alarm to 0 and the alarm clear to 3.
        int val = -1;
        switch (type)
        {
            case Holmes_VAULT.VAULTtype.BLOCK_KEY:
                val = 2;
                break;
            case Holmes_VAULT.VAULTtype.BLOCK_ALARM:
                val = 0;
                break;
            case Holmes_VAULT.VAULTtype.BLOCK_ALARM_CLEAR:
                val = 3;
                break;
        }
        if (!isSetAll)
        {
            setEffect(val);
            ImageFadeOut(val);
            // During live play the key and alarm indexes only play their effect and set no sprite.
            if (val != 2 && val != 0)
            {
                setSprite(val);
            }
        }
        else
        {
            setSprite(val);
        }
    }
    private void setSprite(int num)
    {
        m_Item.sprite = BaseItems[num];
        m_Item.SetNativeSize();
        // The alpha is reset to full at once, because an earlier ImageFadeOut can leave the image
        // fully transparent.
        m_Item.DOFade(1, 0f);
        m_Item.gameObject.SetActive(true);
    }
    private void setEffect(int Icon)
    {
        // The effect is moved under this box, placed at child position 3 and centred, so it draws
        // over this box.
        Effects[Icon].transform.SetParent(this.gameObject.transform);
        Effects[Icon].transform.SetSiblingIndex(3);
        Effects[Icon].transform.localPosition = Vector3.zero;
        Effects[Icon].SetActive(true);
    }
    private void ImageFadeOut(int icon)
    {
        InvokeAction.InvokeCoroutine(this, delegate
        {
            Effects[icon].SetActive(false);
        }, 1);
        // The item fades over 0.5 after a 0.5 delay, so it is fully gone by the time the effect is
        // turned off at 1.
        m_Item.DOFade(0, 0.5f).SetDelay(0.5f);
    }
    public void Box_Click()
    {
        if (gamemain.isClick)
            return;
        gamemain.BoxClick(this);
        m_Btn.gameObject.SetActive(false);
        BG.SetActive(true);
    }
    public void Reset()
    {
        m_Btn.gameObject.SetActive(true);
        Score.text = string.Empty;
        BG.SetActive(false);
        m_Item.gameObject.SetActive(false);
    }
}
