/*
 * Keeps a blurred background sprite behind UI panels on non-default screens, using one background
 * image for the iPhoneX mask type and a pair of pad images otherwise. Start builds name lookups
 * from the inspector arrays, registers the component with UIManager and subscribes OnUIShow to
 * DepthManager's show event; nothing is set up when the mask type is None. Each shown panel is
 * classified by its GameObject name, then its background sprite is found in the panel or an image
 * loader and passed through SetBGSprite and CheckPosition. OnBounsUIShow, ShowFormer and ReShowUI
 * let other code save, restore and replay the background.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

// 螢幕寬度非3:2的BG處理
public class UIBlurBG : MonoBehaviour
{
    const float m_PadBGPosY = -252f;

    public Image m_BG;
    public GameObject m_LayoutBG;
    public GameObject m_BGGroup, m_FrameGroup;
    public GameObject m_PadGroup;
    public Image[] m_PadBG;

    public Sprite m_LoginSprite;
    public string[] m_LoginName, m_PassName, m_IgnoreName, m_LayoutName, m_SpecialName;

    /// <summary>
    /// Background saved by OnBounsUIShow for ShowFormer to restore.
    /// </summary>
    Sprite m_FormerSprite;
    /// <summary>
    /// These dictionaries act as name sets; only their keys are checked and every added value is
    /// true.
    /// </summary>
    Dictionary<string, bool> m_DictLogin = new Dictionary<string, bool>();
    Dictionary<string, bool> m_DictPass = new Dictionary<string, bool>();
    Dictionary<string, bool> m_DictIgnore = new Dictionary<string, bool>();
    Dictionary<string, bool> m_DictLayout = new Dictionary<string, bool>();
    Dictionary<string, bool> m_DictSpecial = new Dictionary<string, bool>();
    /// <summary>
    /// Names registered through AddReOpen; only these are replayed by ReShowUI.
    /// </summary>
    Dictionary<string, bool> m_DictReOpen = new Dictionary<string, bool>();

    GameImageLoader m_ImageLoader;
    /// <summary>
    /// The LoadingUI instance already moved under this component.
    /// </summary>
    GameObject m_LoadingUIObj;
    bool m_IsInit = false;
    #region MonoBehaviour
    void Start()
    {
		// Without a mask type nothing is subscribed and the name lookups stay empty.
		if (UIManager.instance.m_MaskType == MaskType.None)
			return;

        InstanceMaker<DepthManager>.Instance.m_OnShowUI += OnUIShow;

        // Duplicate names in the arrays are skipped instead of throwing from Dictionary.Add.
        foreach (string str in m_LoginName)
        {
            if (!m_DictLogin.ContainsKey(str))
                m_DictLogin.Add(str, true);
        }

        foreach (string str in m_PassName)
        {
            if (!m_DictPass.ContainsKey(str))
                m_DictPass.Add(str, true);
        }

        foreach (string str in m_IgnoreName)
        {
            if (!m_DictIgnore.ContainsKey(str))
                m_DictIgnore.Add(str, true);
        }

        foreach (string str in m_SpecialName)
        {
            if (!m_DictSpecial.ContainsKey(str))
                m_DictSpecial.Add(str, true);
        }

        UIManager.instance.m_BlurBG = this;

        // Applies the vertical offset that DeviceScreenSetting stored from the matched device
        // profile.
        Vector3 pos = transform.localPosition;
        pos.y += InstanceMaker<DepthManager>.Instance.m_OffSetY;
        transform.localPosition = pos;

        CheckBGGroup();
        m_BGGroup.SetActive(true);
        m_FrameGroup.SetActive(true);

        LoadImageLoader();
    }

	void GetLoginBG(GameObject ob)
	{
        if (m_IsInit)
            return;
        
		// The login background is expected as MarkinBG under the panel's first child; if absent,
		// the login sprite keeps its inspector value.
		Transform bgTrans = ob.transform.GetChild (0).Find ("MarkinBG");
		if (bgTrans != null) {
			GameObject bg = bgTrans.gameObject;
			m_LoginSprite = bg.GetComponent<Image> ().sprite;
            ShowLoginBG ();
        }
	}
    #endregion

    #region on
    public void OnUIShow(GameObject ob, Layer layer)
    {
		if (UIManager.instance.m_MaskType == MaskType.None)
			return;

        if (m_ImageLoader == null)
            LoadImageLoader();

        string name = ob.name;

        if ( name == "LoadingUI")
        {
            // Comparing hash codes treats a newly created LoadingUI as a different panel, so each
            // new instance is reparented once while repeat shows are ignored.
            if (m_LoadingUIObj == null || m_LoadingUIObj.GetHashCode() != ob.GetHashCode())
            {
                ResetLoadingUI(ob);
                m_LoadingUIObj = ob;
            }
            return;
        }

        // LoginUI refreshes the stored login sprite, then continues through the normal checks.
        if (name == "LoginUI")
            GetLoginBG(ob);

        if (m_DictLogin.ContainsKey(name))
        {
            ShowLoginBG();
            return;
        }

        // Panels on the Bottom layer always continue; other layers continue only for names in the
        // pass list.
        if (!m_DictPass.ContainsKey(name) && layer != Layer.Bottom)
            return;

        if (m_DictIgnore.ContainsKey(name))
            return;

        // A special name with a sprite from the image loader uses that sprite directly; if the
        // loader has none, the panel falls through to the search below.
        if (m_ImageLoader != null && CheckSpecial(name) )
        {
            AddBlurChecker(ob);
            return;
        }

        AddBlurChecker(ob);
        // The search tries the panel root, its first child, then that child's first and second
        // children, and finally its first grandchild's first child, reading only active objects;
        // it expects the panel to have at least one child whenever the root has no sprite.
        Image im = ob.GetComponent<Image>();
        if (im == null || im.sprite == null)
        {
            Transform trans = ob.transform.GetChild(0);
            if (trans.gameObject.activeSelf)
                im = trans.gameObject.GetComponent<Image>();
        }

        if (im == null || im.sprite == null)
        {
            if (ob.transform.GetChild(0).childCount > 0)
            {
                Transform trans = ob.transform.GetChild(0).GetChild(0);
                if (trans.gameObject.activeSelf)
                    im = trans.gameObject.GetComponent<Image>();
            }
        }

        if (im == null || im.sprite == null)
        {
            if (ob.transform.GetChild(0).childCount > 1)
            {
                Transform trans = ob.transform.GetChild(0).GetChild(1);
                if (trans.gameObject.activeSelf)
                    im = trans.gameObject.GetComponent<Image>();

                if (im == null || im.sprite == null)
                {
                    if (ob.transform.GetChild(0).GetChild(0).childCount > 0)
                    {
                        trans = ob.transform.GetChild(0).GetChild(0).GetChild(0);
                        if (trans.gameObject.activeSelf)
                            im = trans.gameObject.GetComponent<Image>();
                    }
                }
            }
        }

		// With no sprite found anywhere, the login background is shown instead.
		if (im == null || im.sprite == null) 
		{
			ShowLoginBG ();
			return;
		}


        // Sprites narrower than 1280 texture pixels are stretched to a fixed 1280x528 on the
        // iPhoneX image; wider ones keep their native size.
        if (im.sprite.textureRect.width < 1280)
        {
            SetBGSprite(im.sprite, true);
        }
        else
        {
            SetBGSprite(im.sprite);
        }

        CheckPosition(name);
    }

    /// <summary>
    /// Stores the current background before the bonus panel replaces it; Layer.Last means the panel
    /// only passes the layer check when its name is in the pass list.
    /// </summary>
    public void OnBounsUIShow(GameObject ob)
    {
        m_FormerSprite = UIManager.instance.m_MaskType == MaskType.iPhoneX ? m_BG.sprite : m_PadBG[0].sprite;
        OnUIShow(ob, Layer.Last);
    }

    public void ShowLoginBG()
    {
        SetBGSprite(m_LoginSprite);
    }

    public void ShowFormer()
    {
        if (m_FormerSprite != null)
            SetBGSprite(m_FormerSprite);
    }

    /// <summary>
    /// Only panels previously registered with AddReOpen are replayed, again through the pass-list
    /// check of Layer.Last.
    /// </summary>
    public void ReShowUI(GameObject ob)
    {
		if (UIManager.instance.m_MaskType == MaskType.None)
			return;

        if (!m_DictReOpen.ContainsKey(ob.name))
            return;

        OnUIShow(ob, Layer.Last);
    }

    public void AddReOpen(string name)
    {
        if (!m_DictReOpen.ContainsKey(name))
            m_DictReOpen.Add(name, true);
    }
    #endregion

    #region check
    /// <summary>
    /// Shows either the main background or the layout background, never both, depending on whether
    /// the name is a login name.
    /// </summary>
    bool CheckShowLogin(string name)
    {
        bool show = m_DictLogin.ContainsKey(name); ;
        if (show)
            ShowLoginBG();

        m_BG.enabled = show;
        m_LayoutBG.SetActive(!show);
        return show;
    }

    /// <summary>
    /// The inverse for layout names: the layout background replaces the main image when the name is
    /// registered.
    /// </summary>
    bool CheckLayout(string name)
    {
        bool show = m_DictLayout.ContainsKey(name);
        m_BG.enabled = !show;
        m_LayoutBG.SetActive(show);
        return show;
    }

    bool CheckSpecial(string name)
    {
        bool show = m_DictSpecial.ContainsKey(name);

        if (show)
        {
            Sprite sp = m_ImageLoader.GetSprite(name);

            if (sp == null)
                return false;

            SetBGSprite(sp);
        }

        return show;
    }

    void CheckPosition(string name)
    {
        Vector3 pos = Vector3.zero;

        // Pad layouts sit at -252 and iPhoneX at 0; BacrUI moves to 66 on iPhoneX and to -334 on
        // pads, and on pads only the second image is moved.
        if (UIManager.instance.m_MaskType != MaskType.iPhoneX)
            pos.y = m_PadBGPosY;

		if (UIManager.instance.m_MaskType == MaskType.iPhoneX)
        {
            if (name == "BacrUI")
                pos.y = 66;

            m_BG.transform.localPosition = pos;
        }
        else
        {
            if (name == "BacrUI")
                pos.y -= 82;
            m_PadBG[1].transform.localPosition = pos;
        }
    }
    #endregion

    #region tool
    /// <summary>
    /// On pads both images get the same sprite and the set flag has no effect.
    /// </summary>
    void SetBGSprite(Sprite sp, bool set = false)
    {
        if (UIManager.instance.m_MaskType == MaskType.iPhoneX)
        {
            m_BG.sprite = sp;
            if (set)
                m_BG.rectTransform.sizeDelta = new Vector2(1280, 528);
            else
                m_BG.SetNativeSize();
        }
        else
        {
            m_PadBG[0].sprite = sp;
            m_PadBG[1].sprite = sp;
            m_PadGroup.SetActive(true);
        }
    }

    void CheckBGGroup()
    {
        m_BG.gameObject.SetActive(UIManager.instance.m_MaskType == MaskType.iPhoneX);
    }

    void AddBlurChecker(GameObject ob)
    {
        BlurUIChecker bc = ob.GetComponent<BlurUIChecker>();
        if (bc == null)
            ob.AddComponent<BlurUIChecker>();
    }

    void LoadImageLoader()
    {
        GameObject ob = ResourceCenter.instance.getResource("ImageLoader", ".prefab", "Prefabs/UI/") as GameObject;
        if (ob != null)
            m_ImageLoader = ob.GetComponent<GameImageLoader>();
    }

    void ResetLoadingUI(GameObject ob)
    {
        ob.transform.SetParent(transform, false);
        // Making LoadingUI the first sibling draws it behind this component's other children; its
        // first child is resized to 2560x1400 and the panel pushed to z -300.
        ob.transform.SetAsFirstSibling();
        ob.transform.localPosition = new Vector3(0, 120, -300);
        RectTransform recT = ob.transform.GetChild(0).GetComponent<RectTransform>();
        recT.sizeDelta = new Vector2(2560, 1400);
    }
    #endregion

    #region dispose
    void OnDestroy()
    {
        // Unsubscribing stops DepthManager's event from calling into a destroyed component;
        // removing a handler that was never added, as when Start returned early, does nothing.
        InstanceMaker<DepthManager>.Instance.m_OnShowUI -= OnUIShow;
    }
    #endregion
}
