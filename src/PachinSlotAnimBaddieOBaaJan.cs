/*
 * Picks animation ids from currentShow alone. Bands of three set m_AfterSpin, and each show from 1
 * to 9 gets its own m_AfterStop3, from 601091 through 601099. The scene arguments go unused.
 */
using UnityEngine;



public class PachinSlotAnimBaddieOBaaJan : PachinSlotAnimBase
{
	public PachinSlotAnimBaddieOBaaJan ()
	{

	}

	public override void SetAnimData(int currentShow , int nowScene , int nextScene)
	{

		// These are set on every call, so a show above 9 still gets them while m_AfterSpin and
		// m_AfterStop3 stay unchanged.
		m_AfterStop1 = 6101;

		m_Auto2 = 60001;

		if (currentShow <= 3)
		{
			m_AfterSpin = 609;
			if (currentShow == 1)
			{
				m_AfterStop3 = 601091;
			}
			else if (currentShow == 2)
			{
				m_AfterStop3 = 601092;
			}
			else if (currentShow == 3)
			{
				m_AfterStop3 = 601093;
			}
			
		}
		else if (currentShow <= 6)
		{
			m_AfterSpin = 610;
			if (currentShow == 4)
			{
				m_AfterStop3 = 601094;
			}
			else if (currentShow == 5)
			{
				m_AfterStop3 = 601095;
			}
			else if (currentShow == 6)
			{
				m_AfterStop3 = 601096;
			}
		}
		else if (currentShow <= 9)
		{
			m_AfterSpin = 611;
			if (currentShow == 7)
			{
				m_AfterStop3 = 601097;
			}
			else if (currentShow == 8)
			{
				m_AfterStop3 = 601098;
			}
			else if (currentShow == 9)
			{
				m_AfterStop3 = 601099;
			}
		}
	}

}
