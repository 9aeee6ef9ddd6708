/*
 * Sets a status bar's sprite from a colour (magenta, red or yellow) and its label from a
 * string-table index; any other colour keeps the current sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SGStateSwitch : MonoBehaviour
{
	[SerializeField]
	private Image Bar;

	[SerializeField]
	private Text State;

	[SerializeField]
	private Sprite BarPurple;

	[SerializeField]
	private Sprite BarRed;

	[SerializeField]
	private Sprite BarYellow;

	public void SetState(Color cLabelColor, int iStringIndex)
	{
		if (cLabelColor == Color.magenta)
		{
			Bar.sprite = BarPurple;
		}
		else if (cLabelColor == Color.red)
		{
			Bar.sprite = BarRed;
		}
		else if (cLabelColor == Color.yellow)
		{
			Bar.sprite = BarYellow;
		}
		State.text = StringTable_AMFConfig.instance.GetString(iStringIndex);
	}
}
