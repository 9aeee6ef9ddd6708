/*
 * Holds the static switch between the new and old lobby layouts, and a struct for one left-bar tag
 * button that tints its "open" image and that image's "icon" child white when the tag is selected
 * and grey otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using SimpleJSON;

public partial class MainStageUI : UIBase
{
    /// <summary>
    /// true 新UI,false舊UI
    /// </summary>
    public static bool isNewUIUX = true;

    private struct LeftBarTagObj
    {
        public GameObject MainObj;
        public Image OpenBtn;
        public Image OpenBtn_Text;

        /// <summary>
        /// Because this is a struct, call this on the copy that is stored; a copy taken earlier
        /// keeps null images and SetSwitchOpenOrClose would then throw.
        /// </summary>
        public void SetBtnObj()
        {
            if (MainObj != null)
            {
                OpenBtn = GameObjectUtil.FindChildGameObjectByName(MainObj, "open").GetComponent<Image>();
                OpenBtn_Text = GameObjectUtil.FindChildGameObjectByName(OpenBtn.gameObject, "icon").GetComponent<Image>();

            }
        }

        public void SetSwitchOpenOrClose(bool switchTurn)
        {
            if (switchTurn)
            {
                OpenBtn.color = Color.white;
                OpenBtn_Text.color = Color.white;
            }
            else
            {
                // The unselected tint is the same opaque grey on both images.
                OpenBtn.color = new Color(0.47843137f, 0.47843137f, 0.47843137f, 1);
                OpenBtn_Text.color = new Color(0.47843137f, 0.47843137f, 0.47843137f, 1);

            }
        }


    }
}
