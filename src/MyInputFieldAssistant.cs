/*
 * Mirrors an InputField into a Text on the same object every frame. While the field is focused,
 * the pending IME composition string is appended, so text being composed is visible. saveText
 * keeps the last mirrored value. After focus is lost, that value is written back into the field,
 * either right away when no composition is pending or on a left mouse press.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyInputFieldAssistant : MonoBehaviour
{

    private Text MyText;
    public InputField field;

    string saveText = string.Empty;

    // Use this for initialization
    void Start()
    {
        MyText = gameObject.GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {

        //若有輸入
        if (Input.compositionString != string.Empty && field.isFocused)
        {
            //把文字轉換程字串
            string textString = (field.text + Input.compositionString);

            MyText.text = textString;

            //將組合的文字暫存
            saveText = textString;


        }
        else if (field.text == string.Empty)
        {
            // Reached only when not composing in focus. An empty field clears both the mirror and
            // the saved text.
            saveText = string.Empty   ;

            MyText.text = string.Empty;
        }
        //若組合完成
        else if ((Input.compositionString == string.Empty && field.isFocused))
        {
            string textString = (field.text + Input.compositionString);

            MyText.text = textString;

            saveText = textString;

        }
        else if ((Input.compositionString == string.Empty && saveText != string.Empty))
        {

            field.text = saveText;

            saveText = string.Empty;
        }
        //若點選畫面，就立即更新字串
        else if (saveText != string.Empty)
        {
            if (MyText.text != field.text)
            {
                MyText.text = field.text;
            }



            if (Input.GetMouseButton(0))
            {
                field.text = saveText;

                saveText = string.Empty;


            }
        }

    }


}
