/*
 * Maps a show code to animation ids. Codes below 2000 share one layout. Each exact thousand from
 * 2000 to 9000 picks fixed values, and any other code changes nothing.
 */
using UnityEngine;



public class PachinSlotAnimCrackdown : PachinSlotAnimBase
{
	public PachinSlotAnimCrackdown ()
	{

	}

	public override void SetAnimData(int currentShow , int nowScene , int nextScene)
	{
		if (currentShow < 2000)
		{
			// Nothing in this class sets m_RandomType; only type 1 picks 555.
			if(m_RandomType == 1)
			{
				m_AfterSpin = 555;
			}
			else
			{
				m_AfterSpin = 553;
			}
			
			m_Auto2 = 55001;
			
			m_AfterStop1 = 5601;
			
			m_AfterStop3 = 551006;
			
			// Keeps the last two digits, so show 1523 gives m_AnimNum 23.
			m_AnimNum = currentShow % 100;

		}
		else if (currentShow == 2000)
		{
			m_AfterSpin = 553;
			
			m_Auto2 = 55001;
			
			m_AfterStop1 = 5601;
			
			m_AfterStop3 = 551002;
		}
		else if (currentShow == 3000)
		{
			m_AfterSpin = 553;
			
			m_Auto2 = 55001;
			
			m_AfterStop1 = 5601;
			
			m_AfterStop3 = 551001;
			
			m_AnimNum = -1;
		}
		else if (currentShow == 4000 || currentShow == 6000)
		{
			if (currentShow == 4000)
			{
				m_AfterSpin = 554;
			}
			else
			{
				// For 6000, 7000 and 8000, m_AfterSpin gets 599 and the id that 4000 or 5000 would
				// use moves into m_Relive.
				m_AfterSpin = 599;
				m_Relive = 554;
			}
			
			m_Auto2 = 55002;
			
			m_AfterStop1 = 5602;
			
			m_AfterStop3 = 551004;//after 3rd
		}
		else if (currentShow == 5000 || currentShow == 7000 || currentShow == 8000 || currentShow == 9000)
		{
			if (currentShow == 5000 || currentShow == 9000)
			{
				m_AfterSpin = 554;
			}
			else
			{
				m_AfterSpin = 599;
				m_Relive = 554;
			}
			
			m_Auto2 = 55002;
			
			m_AfterStop1 = 5602;
			
			if (currentShow == 8000 || currentShow == 9000)
			{
				m_AfterStop3 = 551005;
			}
			else
			{
				m_AfterStop3 = 551003;
			}
			
			
			
			m_ShowMainScene = true;
		}
	}

}
