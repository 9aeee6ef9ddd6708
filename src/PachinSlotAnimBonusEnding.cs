/*
 * Works in two steps. AnimRuleType picks m_RandomType from the final flag and from the loop flag
 * copied from the previous animation. SetAnimData then turns that type into animation ids.
 */
using UnityEngine;



public class PachinSlotAnimBonusEnding : PachinSlotAnimBase
{
	public PachinSlotAnimBonusEnding (PachinSlotAnimBase pb)
	{
		if (pb != null)
		{
			m_IsThirdLoop = pb.m_IsThirdLoop;
		}
	}
	
	public override void AnimRuleType(PACHISLOTBonusData pb , bool first , bool final , bool isYiGLian)
	{
		if (final)
		{
			m_RandomType = 1;
		}
		else
		{
			if (m_IsThirdLoop)
			{
				m_RandomType = 2;
			}
			else
			{
				m_RandomType = 0;
			}
		}
	}
	
	public override void SetAnimData(int currentShow , int nowScene , int nextScene)
	{
		if (m_RandomType == 0)
		{
			m_AfterSpin = 752;
			
			m_Auto1 = 7501;
			m_Auto2 = 75001;
			m_Auto3 = 750001;
			// Setting the loop flag makes a later non-final call on this instance, or an instance
			// built from it, pick type 2.
			m_IsThirdLoop = true;
		}
		else if (m_RandomType == 1)
		{
			m_AfterSpin = 752;
			
			m_Auto1 = 7501;
			
			m_Auto2 = 75002;
			
			m_AfterStop3 = 751001;
		}
		else 
		{

			m_Auto1 = 7501;
			m_Auto2 = 75001;
			m_Auto3 = 750001;
			
			m_Ending = 750001;
			
		}
	}

}
