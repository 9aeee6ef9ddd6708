/*
 * Handles entry of a point card: a card number and a password, each typed into a group of input
 * fields through the on-screen keyboard, plus two toggles that choose the card type. Tapping a
 * field opens the keyboard and records the current and next field. Update copies the keyboard text
 * into the current field and, once it reaches keyLengh characters, moves to the next field if it
 * is empty. Send joins each group, checks the lengths, and posts the values once the user's open
 * id is fetched; ReWrite resets the form.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class PointCard : MonoBehaviour
{

	public Toggle[] toggles;

	public InputField[] inputField0;
	public InputField[] inputField1;

    TouchScreenKeyboard useKeyboard;

	InputField nowSelectInputField;

	InputField nextSelectInputField;

    bool inputKeyboarding;

    const int keyLengh = 4;


    public void Awake()
	{
		// The toggles mirror each other, so turning one on or off flips the other the opposite
		// way.
		toggles[0].onValueChanged.AddListener(x =>
		{
			toggles[1].isOn = !x;
		});

		toggles[1].onValueChanged.AddListener(x =>
		{
			toggles[0].isOn = !x;
		});

		// Fields are disabled so all input goes through the keyboard handlers below; inputField1
		// must be at least as long as inputField0.
		for (int i = 0; i < inputField0.Length; i++)
		{
			inputField0[i].enabled = false;
			inputField1[i].enabled = false;
		}

		// Each field except the last in its group chains to the next one; index copies i so every
		// handler keeps its own position.
		for (int i = 0; i < inputField0.Length - 1; i++)
        {
			int index = i;
			inputField0[index].gameObject.AddComponent<ClickSelect>().onClick = () => {
                inputKeyboarding = false;

                inputField0[index].text = string.Empty;

                useKeyboard = TouchScreenKeyboard.Open(string.Empty);

				nowSelectInputField = inputField0[index];

				nextSelectInputField = inputField0[index + 1];

                inputKeyboarding = true;
            };
		}

		for (int i = 0; i < inputField1.Length - 1; i++)
        {
			int index = i;
			inputField1[index].gameObject.AddComponent<ClickSelect>().onClick = () => {

                inputKeyboarding = false;

                inputField1[index].text = string.Empty;

                useKeyboard = TouchScreenKeyboard.Open(string.Empty);

				nowSelectInputField = inputField1[index];

				nextSelectInputField = inputField1[index + 1];

                inputKeyboarding = true;
            };
		}

		// Card-number field 3 chains into the first password field, so the two groups fill as one
		// sequence.
		inputField0[3].gameObject.AddComponent<ClickSelect>().onClick = () => {

            inputKeyboarding = false;

            inputField0[3].text = string.Empty;

			useKeyboard = TouchScreenKeyboard.Open(string.Empty);

			nowSelectInputField = inputField0[3];

			nextSelectInputField = inputField1[0];

            inputKeyboarding = true;
        };


        // The last password field has no successor, so filling it just stops input.
        inputField1[inputField1.Length - 1].gameObject.AddComponent<ClickSelect>().onClick = () =>
        {
            inputKeyboarding = false;

            inputField1[inputField1.Length - 1].text = string.Empty;

            useKeyboard = TouchScreenKeyboard.Open(string.Empty);

            nowSelectInputField = inputField1[inputField1.Length - 1];

            nextSelectInputField = null;

            inputKeyboarding = true;
        };
    }

    private void Update()
    {
        if (useKeyboard != null && nowSelectInputField != null && inputKeyboarding)
        {
            keybordDo(useKeyboard, nowSelectInputField);
        }

    }

    private void keybordDo(TouchScreenKeyboard keyboard, InputField inputobj)
    {
        // Text is copied while it is at most keyLengh long; at exactly 4 characters it is copied
        // and input stops. Moving on clears the keyboard text and runs the next field's click
        // handler, but only if that field is still empty.
        if (keyboard.text.Length <= keyLengh)
        {
            nowSelectInputField.text = useKeyboard.text;
        }

        if (keyboard.text.Length >= keyLengh)
        {

            inputKeyboarding = false;

            if (nextSelectInputField != null && nextSelectInputField.text == string.Empty)
            {

                useKeyboard.text = string.Empty;
                nextSelectInputField.GetComponent<ClickSelect>().onClick();

            }

        }
    }

	private void OnEnable()
	{
		ReWrite();
	}

	public void Send()
	{
		var dic = new System.Collections.Generic.Dictionary<string, string>();
		dic.Add("pro_type", toggles[0].isOn ? "product" : "free_card");
		dic.Add("card_id", string.Join(string.Empty, inputField0.Select(x => x.text).ToArray()));
		dic.Add("card_pwd", string.Join(string.Empty, inputField1.Select(x => x.text).ToArray()));

        // Each joined string must equal the summed characterLimit of its group, e.g. four fields
        // with limit 4 need 16 characters; otherwise Send returns without sending or resetting.
        int countNum = 0;
        foreach (var field in inputField0)
        {
            countNum += field.characterLimit;
        }

        if (dic["card_id"].Length != countNum)
        {
            return;
        }

        int pwdNum = 0;
        foreach (var field in inputField1)
        {
            pwdNum += field.characterLimit;
        }

        if (dic["card_pwd"].Length != pwdNum)
        {
            return;
        }

        var stage_main = StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage;
		// The open id is added inside the callback, so dic is sent only once the id arrives, while
		// ReWrite below clears the form straight away.
		stage_main.GetUserOpenID(() =>
		{
			dic["open_id"] = User.instance.OpenID;
			PlayerPlatform.Instance.PlayerSendToTreasure(dic);
		});

		ReWrite();
	}

	public void ReWrite()
	{
		toggles[0].isOn = true;
		foreach (var field in inputField0)
		{
			field.text = string.Empty;
		}

		foreach (var field in inputField1)
		{
			field.text = string.Empty;
		}
	}
}
