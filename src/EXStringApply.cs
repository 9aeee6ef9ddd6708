/*
 * Looks up a string by numeric ID in the exception string table and writes it into the Text
 * component on the same object, either through the hyphenation helper or with literal "\n"
 * sequences turned into line breaks. Start does the work, OnEnable reruns it when the label is
 * empty, and StringFormat stores arguments and reruns it so the text is formatted with them.
 */
using UnityEngine;
using UnityEngine.UI;

public class EXStringApply : MonoBehaviour
{
    public int StringID;
    public bool FixText;
    public bool stringFormat;
    
    private Text textLabel;
    private object[] args;

    public void Start()
    {
        textLabel = GetComponent<Text>();
        // If the table instance or the Text component is missing, nothing happens and nothing is
        // logged.
        if (StringTable_ExceptionString.instance != null && textLabel != null)
        {
            string exText = StringTable_ExceptionString.instance.GetExString(StringID);
            if (exText != null)
            {
                if (FixText)
                {
                    HyphenationJpn hyphenation = new HyphenationJpn();
                    textLabel.text = hyphenation.GetText(textLabel,exText);
                }
                else
                {
                    textLabel.text = exText.Replace("\\n","\n");            //把文案中的換行符號置換
                }

                if (stringFormat && args != null)
                {
                    // The text is formatted only when stringFormat is set and args have been given,
                    // and after the line breaks have been replaced.
                    textLabel.text = string.Format(textLabel.text, args);
                }
            }
            else
            {
                Debug.Log("例外字串表找不到編號 : " + StringID + "資料");
            }
        }
    }

    void OnEnable()
    {
        // textLabel stays null until Start has run, so an enable before the first Start does
        // nothing here.
        if (textLabel!= null && string.IsNullOrEmpty(textLabel.text))
        {
            Start();
        }
    }

    public void StringFormat(params object[] args)
    {
        // The arguments are kept, so any later rerun of Start formats with them again.
        this.args = args;
        Start();
    }
}
