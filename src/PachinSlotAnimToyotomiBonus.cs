/*
 * AnimRuleType chooses m_RandomType from the first flag, the bet way, the rounds text and
 * pb.getisYiGLian(); the isYiGLian argument goes unused. SetAnimData maps types 0 to 9 to
 * animation ids. The constructor copies the previous instance's type so that bet way 2 can reuse
 * it, and a negative stored type becomes its absolute value.
 */
using System;
using UnityEngine;



public class PachinSlotAnimToyotomiBonus : PachinSlotAnimBase
{

	public PachinSlotAnimToyotomiBonus(PachinSlotAnimBase pb)
	{
		if (pb != null)
		{
			m_RandomType = pb.m_RandomType;
		}
	}
	
	public override void AnimRuleType(PACHISLOTBonusData pb , bool first , bool final , bool isYiGLian)
	{
		if (first)
		{
			m_RandomType = 0;
		}
		else 
		{
			if ( pb.getBetWay() == 2 )
			{
				// Order matters here. A bet-way-2 round with pb.getisYiGLian() set becomes 8 from
				// types 0 to 3 and 9 otherwise. Only the remaining rounds reach the negative and
				// random cases.
				if (m_RandomType>=0 && m_RandomType<=3 && pb.getisYiGLian())
				{
					m_RandomType = 8;
				}
				else if (pb.getisYiGLian())
				{
					m_RandomType = 9;
				}
				else if (m_RandomType<0)
				{
					m_RandomType = Mathf.Abs(m_RandomType);
				}
				else
				{
					// Range(1,4) gives 1 to 3, matching the three m_AfterSpin choices 902 to 904.
					m_RandomType = UnityEngine.Random.Range(1, 4);
				}
			}
			else if ( pb.getBetWay() == 1 )
			{
				m_RandomType = 4;
			}
			else if ( pb.getBetWay() == 0 )
			{
				// Rounds text such as "2-8" must hold a dash; a second part of "8" gives type 5
				// even on the final round.
				string[] play2 = pb.getRounds().Split('-');
				if (play2[1] == "8")
				{
					m_RandomType = 5;
				}
				else if (final)
				{
					m_RandomType = 7;
				}
				else
				{
					m_RandomType = 6;
				}
			}
		}
	}
	
	public override void SetAnimData(int currentShow , int nowScene , int nextScene)
	{
		if (m_RandomType <= 3)
		{
			if (m_RandomType == 0)
			{
				m_AfterSpin = 901;
			}
			else if (m_RandomType == 1)
			{
				m_AfterSpin = 902;
			}
			else if (m_RandomType == 2)
			{
				m_AfterSpin = 903;
			}
			else if (m_RandomType == 3)
			{
				m_AfterSpin = 904;
			}

			
			m_Auto1 = 9001;
			m_Auto2 = 90001;
			
			m_AfterStop3 = 901001;
		}
		else if (m_RandomType == 4)
		{
			m_AfterSpin = 905;
			
			m_Auto1 = 9002;
			m_Auto2 = 90002;
			
			m_AfterStop3 = 901002;
		}
		else if (m_RandomType == 5)
		{
			m_AfterSpin = 906;
			
			m_Auto1 = 9003;
			m_Auto2 = 90003;
			
			m_AfterStop3 = 901003;		
		}
		else if (m_RandomType == 6 || m_RandomType == 7)
		{
			m_AfterSpin = 910;
			
			m_Auto1 = 9003;
			m_Auto2 = 90003;

			if (m_RandomType == 6)
			{
				m_AfterStop3 = 901003;
			}
			else
			{
				m_AfterStop3 = 901004;
			}
			

		}
		else if (m_RandomType == 8)
		{	
			// Picks one of the same three m_AfterSpin ids as types 1 to 3, and also sets m_Ending
			// to 950.
			int rad = UnityEngine.Random.Range(0 , 3);
			
			if (rad == 0)
			{
				m_AfterSpin = 902;
			}
			else if (rad == 1)
			{
				m_AfterSpin = 903;
			}
			else
			{
				m_AfterSpin = 904;
			}
			
			m_Auto1 = 9001;
			m_Auto2 = 90001;
			
			m_AfterStop3 = 901001;
			
			m_Ending = 950;
			
		}
		else if (m_RandomType == 9)
		{
			m_AfterSpin = 907;
			
			m_Auto1 = 9004;
			m_Auto2 = 90004;
			
			m_AfterStop3 = 901005;
		}
	}

}
