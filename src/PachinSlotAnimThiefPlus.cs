/*
 * Uses the same show layout as PachinSlotAnimThief with higher ids: groups of shows 1-3, 4-6 and
 * 7-8, plus shows 9 to 13 that set m_AfterSpin to 499 and put the group's id in m_Relive.
 */
using UnityEngine;



public class PachinSlotAnimThiefPlus : PachinSlotAnimBase
{
	public PachinSlotAnimThiefPlus ()
	{

	}

	public override void SetAnimData(int currentShow , int nowScene , int nextScene)
	{
		// The first show of each group gets 451004; the others get 451006 and 451005.
		if (currentShow == 1)
		{
			m_AfterSpin = 457;
			m_Auto1		= 4504;
			m_Auto2		= 45004;
			m_AfterStop3= 451004;
		}
		else if (currentShow == 2 || currentShow == 9)
		{
			if (currentShow == 9)
			{
				m_AfterSpin = 499;
				m_Relive = 457;
			}
			else
			{
				m_AfterSpin = 457;
			}

			m_Auto1 = 4504;
			m_Auto2 = 45004;
			m_AfterStop3= 451006;
		}
		else if (currentShow == 3 || currentShow == 10)
		{
			if (currentShow == 10)
			{
				m_AfterSpin = 499;
				m_Relive = 457;
			}
			else
			{
				m_AfterSpin = 457;
			}

			m_Auto1 = 4504;
			m_Auto2 = 45004;
			m_AfterStop3= 451005;
		}
		else if (currentShow == 4)
		{
			m_AfterSpin = 458;
			m_Auto1		= 4505;
			m_Auto2		= 45005;
			m_AfterStop3= 451004;
		}
		else if (currentShow == 5 || currentShow == 11)
		{
			if (currentShow == 11)
			{
				m_AfterSpin = 499;
				m_Relive = 458;
			}
			else
			{
				m_AfterSpin = 458;
			}
			m_Auto1		= 4505;
			m_Auto2		= 45005;
			m_AfterStop3= 451006;
		}
		else if (currentShow == 6 || currentShow == 12)
		{
			if (currentShow == 12)
			{
				m_AfterSpin = 499;
				m_Relive = 458;
			}
			else
			{
				m_AfterSpin = 458;
			}
			m_Auto1		= 4505;
			m_Auto2		= 45005;
			m_AfterStop3= 451005;
		}
		else if (currentShow == 7)
		{
			m_AfterSpin = 459;
			m_Auto1		= 4506;
			m_Auto2		= 45006;
			m_AfterStop3= 451004;
		}
		else if (currentShow == 8 || currentShow == 13)
		{
			if (currentShow == 13)
			{
				m_AfterSpin = 499;
				m_Relive = 459;
			}
			else
			{
				m_AfterSpin = 459;
			}

			m_Auto1 = 4506;
			m_Auto2 = 45006;
			m_AfterStop3= 451006;
		}

		// This runs after every branch, so shows 3, 6, 10 and 12, which get 451005, also raise
		// m_ShowMainScene. The flag is never cleared here. An m_AfterStop3 of 451005 left from an
		// earlier call also triggers it for shows outside 1 to 13.
		if (m_AfterStop3 == 451005)
		{
			m_ShowMainScene = true;
		}
	}

}
