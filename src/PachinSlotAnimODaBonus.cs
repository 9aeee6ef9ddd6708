/*
 * AnimRuleType picks m_RandomType from the first flag, the bet way and the rounds text.
 * SetAnimData then maps types 0 to 6 to animation ids; the show and scene arguments go unused.
 */
using System;
using UnityEngine;



public class PachinSlotAnimODaBonus : PachinSlotAnimBase
{
	public PachinSlotAnimODaBonus ()
	{
	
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
				// The draw happens only while the type is 0, so a pick of 1 or 2 sticks for later
				// bet-way-2 calls. Range(0,16) gives 0 to 15, and 11 to 15 yield type 2.
				if (m_RandomType == 0)
				{
					m_RandomType = UnityEngine.Random.Range(0 , 16) > 10 ? 2 : 1;
				}
			}
			else if ( pb.getBetWay() == 1 )
			{
				m_RandomType = 3;
			}
			else if ( pb.getBetWay() == 0 )
			{
				if (!final)
				{
					// Rounds text such as "3-8" must hold a dash; a second part of "8" gives type
					// 4.
					string[] play2 = pb.getRounds().Split('-');
					if (play2[1] == "8")
					{
						m_RandomType = 4;
					}
					else
					{
						m_RandomType = 5;
					}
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
		if (m_RandomType <= 1)
		{
			if (m_RandomType == 0)
			{
				m_AfterSpin = 701;
			}
			else
			{
				m_AfterSpin = 702;
			}

			m_Auto1 = 7001;
			m_Auto2 = 70001;
			
			m_AfterStop3 = 701001;
		}
		else if (m_RandomType == 2)
		{
			m_AfterSpin = 703;
			
			m_Auto1 = 7002;
			m_Auto2 = 70002;
			
			m_AfterStop3 = 701002;
		}
		else if (m_RandomType == 3)
		{
			m_AfterSpin = 704;
			
			m_Auto1 = 7003;
			m_Auto2 = 70003;
			
			m_AfterStop3 = 701003;
		}
		else if (m_RandomType >= 4)
		{
			if (m_RandomType == 4)
			{
				m_AfterSpin = 705;
			}
			else
			{
				m_AfterSpin = 707;
			}
			m_Auto1 = 7004;
			m_Auto2 = 70004;

			if (m_RandomType == 6)
			{
				m_AfterStop3 = 701005;
			}
			else
			{
				m_AfterStop3 = 701004;
			}


		}
	}

}
