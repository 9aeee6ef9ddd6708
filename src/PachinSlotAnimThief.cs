/*
 * Maps shows 1 to 13 to animation ids. Shows 1 to 8 form three groups, each with its own
 * m_AfterSpin and m_Auto values. Shows 9 to 13 copy shows 2, 3, 5, 6 and 8 but set m_AfterSpin to
 * 499 and move the group's id into m_Relive. Any other show changes nothing, and the scene
 * arguments go unused.
 */
using UnityEngine;



public class PachinSlotAnimThief : PachinSlotAnimBase
{
	public PachinSlotAnimThief ()
	{

	}

	public override void SetAnimData(int currentShow , int nowScene , int nextScene)
	{
		// Within a group, the first show gets m_AfterStop3 451001 and the next two get 451003 and
		// 451002; group three has only two shows.
		if (currentShow == 1)
		{
			m_AfterSpin = 454;
			m_Auto1		= 4501;
			m_Auto2		= 45001;
			m_AfterStop3= 451001;
		}
		else if (currentShow == 2 || currentShow == 9)
		{
			// For example, show 9 ends with m_AfterSpin 499, m_Relive 454 and m_AfterStop3 451003.
			if (currentShow == 9)
			{
				m_AfterSpin = 499;
				m_Relive = 454;
			}
			else
			{
				m_AfterSpin = 454;
			}

			m_Auto1 = 4501;
			m_Auto2 = 45001;
			m_AfterStop3= 451003;
		}
		else if (currentShow == 3 || currentShow == 10)
		{
			if (currentShow == 10)
			{
				m_AfterSpin = 499;
				m_Relive = 454;
			}
			else
			{
				m_AfterSpin = 454;
			}

			m_Auto1 = 4501;
			m_Auto2 = 45001;
			m_AfterStop3= 451002;
		}
		else if (currentShow == 4)
		{
			m_AfterSpin = 455;
			m_Auto1		= 4502;
			m_Auto2		= 45002;
			m_AfterStop3= 451001;
		}
		else if (currentShow == 5 || currentShow == 11)
		{
			if (currentShow == 11)
			{
				m_AfterSpin = 499;
				m_Relive = 455;
			}
			else
			{
				m_AfterSpin = 455;
			}
			m_Auto1		= 4502;
			m_Auto2		= 45002;
			m_AfterStop3= 451003;
		}
		else if (currentShow == 6 || currentShow == 12)
		{
			if (currentShow == 12)
			{
				m_AfterSpin = 499;
				m_Relive = 455;
			}
			else
			{
				m_AfterSpin = 455;
			}
			m_Auto1		= 4502;
			m_Auto2		= 45002;
			m_AfterStop3= 451002;
		}
		else if (currentShow == 7)
		{
			m_AfterSpin = 456;
			m_Auto1		= 4503;
			m_Auto2		= 45003;
			m_AfterStop3= 451001;
		}
		else if (currentShow == 8 || currentShow == 13)
		{
			if (currentShow == 13)
			{
				m_AfterSpin = 499;
				m_Relive = 456;
			}
			else
			{
				m_AfterSpin = 456;
			}
			m_Auto1		= 4503;
			m_Auto2		= 45003;
			m_AfterStop3= 451003;
		}
	}

}
