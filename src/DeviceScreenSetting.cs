/*
 * Adapts a Unity UI canvas to screens whose size or aspect differs from a configured default,
 * picking a device profile from a ScreenSetting and adjusting the CanvasScaler, a root transform's
 * scale and the screen resolution. Setting is the entry point: it returns early for the default
 * size or ratio, applies the first matching profile, or falls back to height matching for wider
 * screens. Its results go into static fields, DepthManager's vertical offset and UIManager's mask
 * type, which UIBlurBG reads in its Start, so they only take effect there if Setting has already
 * run.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class DeviceScreenSetting : MonoBehaviour
{
    /// <summary>
    /// Set by a matched non-full profile or by CheckWideScreen; otherwise it keeps its default of
    /// 0.
    /// </summary>
    public static float m_ZoomX;
    public static float m_ZoomY;
    public static bool m_IsFull;
    public static bool m_IsIPhoneX;

    public static void Setting(ScreenSetting ss, CanvasScaler cs, Transform rootTrans, bool cloneBG = true)
    {
        // An exact default-size screen needs no scaling, only a fullscreen switch at its own
        // resolution.
        if (Screen.width == ss.DefaultSize.x
        && Screen.height == ss.DefaultSize.y)
        {
            Screen.SetResolution(Screen.width, Screen.height, true);
            return;
        }

        float preRatio = ss.DefaultSize.x / ss.DefaultSize.y;
        // The float cast keeps the division from truncating; a screen with the default ratio but a
        // different size is left untouched.
        float curRatio = Screen.width / (float)Screen.height;

        if(curRatio == preRatio)
            return;

        // Profiles are tried in array order and the first match wins, so more specific entries
        // must come earlier.
        for (int i = 0; i < ss.Device.Length; i++)
        {
            bool isDevice = false;
            if (Screen.width == ss.Device[i].CheckSize.x
            && Screen.height == ss.Device[i].CheckSize.y)
            {
                isDevice = true;
            }
            else if (ss.Device[i].AspectRatio.x != 0)
            {
                // Aspect match: width and height divided by the profile's ratio terms must
                // truncate to the same integer, e.g. 2340x1080 against 13:6 gives 180 and 180; a
                // zero ratio width disables this test.
                float w = Screen.width / ss.Device[i].AspectRatio.x;
                float h = Screen.height / ss.Device[i].AspectRatio.y;
                if ((int)w == (int)h)
                    isDevice = true;
            }

            if (isDevice)
            {
                if (ss.Device[i].IsFull)
                {
                    // Full profiles halve both the reference resolution and the root scale, match
                    // on height and skip the offset, mask and blur setup below.
                    cs.referenceResolution = ss.DefaultSize / 2;
                    Vector3 scale = rootTrans.localScale;
                    rootTrans.localScale = scale / 2;
                    cs.matchWidthOrHeight = 1;
                    m_IsFull = ss.Device[i].IsFull;
                    Screen.SetResolution((int)ss.DefaultSize.x, (int)ss.DefaultSize.y, true);
                    return;
                }

                Vector2 showSize = new Vector2(ss.Device[i].ShowSize.x, ss.Device[i].ShowSize.y);
                if (!ss.Device[i].IsZoom)
                    cs.referenceResolution = showSize;
                cs.matchWidthOrHeight = ss.Device[i].Match;

                if(curRatio != preRatio)
                {
                    // more_int is the default aspect divided by the screen aspect: a 1200x800
                    // default on a 2340x1080 screen gives 1200*1080/800/2340 ≈ 0.692, so the root
                    // narrows to about 69 percent width, or in zoom mode the reference resolution
                    // grows and the height scale shrinks by that factor instead.
                    float more_int = ss.DefaultSize.x * Screen.height / ss.DefaultSize.y / Screen.width;
                    Vector3 scale = rootTrans.localScale;
                    if (!ss.Device[i].IsZoom)
                        rootTrans.localScale = new Vector3(scale.x * more_int, scale.y, scale.z);
                    else
                    {
                        cs.referenceResolution = showSize / more_int;
                        rootTrans.localScale = new Vector3(scale.x, scale.y / more_int, scale.z);
                    }

                    // With a ShowSize.x of 1000 in that example, m_ZoomX would be 0.692 * 1.2 ≈
                    // 0.83.
                    float std = ss.DefaultSize.x / ss.Device[i].ShowSize.x;
                    m_ZoomX = more_int * std;
                }

                // These hand-offs let UIBlurBG shift itself by the profile offset and choose
                // between its iPhoneX and pad layouts.
                InstanceMaker<DepthManager>.Instance.m_OffSetY = ss.Device[i].Offset.y;
                UIManager.instance.m_MaskType = ss.Device[i].Type;
                m_IsIPhoneX = true;
                if (cloneBG)
                    CloneBlurBG(cs.transform);
                Screen.SetResolution((int)ss.DefaultSize.x, (int)ss.DefaultSize.y, true);
                return;
            }
        }

        // No profile matched: only screens wider than the default are handled, by fixing the
        // resolution and matching height.
        if (curRatio > preRatio)
        {
            Screen.SetResolution((int)ss.DefaultSize.x, (int)ss.DefaultSize.y, true);
            cs.matchWidthOrHeight = 1;
        }
    }

    /// <summary>
    /// Applies the same horizontal squeeze as a matched profile without consulting any profile, and
    /// forces the iPhoneX mask type with a blurred background.
    /// </summary>
    static void CheckWideScreen(ScreenSetting ss, CanvasScaler cs, Transform rootTrans)
    {
        float more_int = ss.DefaultSize.x * Screen.height / ss.DefaultSize.y / Screen.width;
        Vector3 scale = rootTrans.localScale;
        rootTrans.localScale = new Vector3(scale.x * more_int, scale.y, scale.z);

        m_ZoomX = more_int;
        CloneBlurBG(cs.transform);
        Screen.SetResolution((int)ss.DefaultSize.x, (int)ss.DefaultSize.y, true);
        cs.matchWidthOrHeight = 1f;
        UIManager.instance.m_MaskType = MaskType.iPhoneX;
    }

    static void CloneBlurBG(Transform parent)
    {
        GameObject ob = Instantiate(ResourceCenter.instance.getResource("IphoneX_BlurBG", ".prefab", "Prefabs/UI/")) as GameObject;
        // Passing false keeps the prefab's local layout relative to the canvas rather than its
        // world position.
        ob.transform.SetParent(parent, false);
    }
}
