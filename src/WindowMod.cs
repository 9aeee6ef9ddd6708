/*
 * Gives one lazily created shared instance holding a focus flag for a target window, set to false
 * when first created.
 */
using System.Drawing;

public class WindowMod {

    static WindowMod mInstance = null;

    public static WindowMod instance {
        get
        {
            if (mInstance == null)
            {
                mInstance = new WindowMod();
                mInstance.TargetWindow_FocusStatus = false;
            }
            return mInstance;
        }
    }

    public bool TargetWindow_FocusStatus = false;


    Rectangle focusRect;
    public WindowMod() {
    }
}
