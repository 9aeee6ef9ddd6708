/*
 * Takes part in orientation switching but changes nothing: Init only sets its flag, and both
 * SetTurnType cases are empty.
 */
using UnityEngine;

public class TurnChatUI_SwitchBtn : TurnChatUI
{
	bool m_isInit = false;

	public override void Init()
	{
		if (!m_isInit)
		{
			m_isInit = true;
		}
	}

	public override void SetTurnType(MobileTurnType type)
	{
		switch (type)
		{
			case MobileTurnType.LANDSCAPE:
				break;
			case MobileTurnType.PORTRAIT:
				break;
		}
	}
}
