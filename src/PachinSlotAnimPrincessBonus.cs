/*
 * AnimRuleType picks m_RandomType from the first flag, the bet way, the rounds text, the final
 * flag and a random draw, then resets m_IsThirdLoop. SetAnimData maps the type to animation ids.
 * The loop flag carries between instances through the constructor and between calls, which turns a
 * later bet-way-2 round into type 20 and a non-8 bet-way-0 round into type 21.
 */
using System;
using UnityEngine;



public class PachinSlotAnimPrincessBonus : PachinSlotAnimBase
{
	public PachinSlotAnimPrincessBonus (PachinSlotAnimBase pb)
	{
		if (pb != null)
		{
			m_IsThirdLoop = pb.m_IsThirdLoop;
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
				if (m_IsThirdLoop)
				{
					m_RandomType = 20;
				}
				else
				{
					m_RandomType = 1;
				}
			}
			else if ( pb.getBetWay() == 1 )
			{
				m_RandomType = 2;
			}
			else if ( pb.getBetWay() == 0 )
			{
				if (!final)
				{

					string[] play2 = pb.getRounds().Split('-');
					if (play2[1] == "8")
					{
						m_RandomType = 3;
					}
					else if (m_IsThirdLoop)
					{
						m_RandomType = 21;
					}
					else
					{
						m_RandomType = 4;
					}
				}
				else
				{
					
					if (isYiGLian)
					{
						// Range(0,3) gives 0 to 2, so the type is 5, 7 or 9; the other branch
						// yields 6 or 8.
						int tyu = UnityEngine.Random.Range(0 , 3);
						m_RandomType = 5 + tyu * 2;
					}
					else
					{
						int j = UnityEngine.Random.Range(0 , 2);
						m_RandomType = 6 + 2 * j;
					}
					
					
				}
				
			}
		
			
		}

		// Only these types keep the loop flag on. Every other pick clears it, including type 0 on
		// the first round.
		if (m_RandomType == 1 || m_RandomType == 3 || m_RandomType == 4 || m_RandomType == 20 || m_RandomType == 21)
		{
			m_IsThirdLoop = true;
		}else{
			m_IsThirdLoop = false;
		}


	}
	
	public override void SetAnimData(int currentShow , int nowScene , int nextScene)
	{
		if (m_RandomType <= 1)
		{
			if (m_RandomType == 0)
			{
				m_AfterSpin = 801;
			}
			else
			{
				m_AfterSpin = 802;
			}

			m_Auto1 = 8001;
			m_Auto2 = 80001;
			
			m_AfterStop3 = 801007;
			
			m_DirectStop = true;
			// Turns the flag back on after AnimRuleType cleared it for type 0, so the next
			// bet-way-2 round picks type 20.
			m_IsThirdLoop = true;
		}
		else if (m_RandomType == 2)
		{
			m_AfterSpin = 803;
			
			m_Auto1 = 80002;
			
			
			m_AfterStop3 = 801008;
		}
		else if ( m_RandomType >= 3 && m_RandomType <= 9 )
		{
			if (m_RandomType == 3)
			{
				m_AfterSpin = 806;
			}
			else
			{
				m_AfterSpin = 805;
			}

			m_Auto1 = 80003;

			if (m_RandomType == 3 || m_RandomType == 4)
			{
				m_AfterStop3 = 801001;
				m_DirectStop = true;
			}
			else if (m_RandomType == 5)
			{
				m_AfterStop3 = 801002;
			}
			else if (m_RandomType == 6)
			{
				m_AfterStop3 = 801003;
			}
			else if (m_RandomType == 7)
			{
				m_AfterStop3 = 801004;
			}
			else if (m_RandomType == 8)
			{
				m_AfterStop3 = 801005;
			}
			else if (m_RandomType == 9)
			{
				m_AfterStop3 = 801006;
			}
			


		}
		else if (m_RandomType == 20)
		{

			m_Auto1 = 8001;
			m_Auto2 = 80001;

		}
		else if (m_RandomType == 21)
		{
			
			m_Auto1 = 80003;
		}
	}

}
