/*
 * Fills the base class's animation id fields from currentShow alone; both scene arguments go
 * unused.
 */
using UnityEngine;



public class PachinSlotAnimArchery : PachinSlotAnimBase
{
	public PachinSlotAnimArchery ()
	{

	}

	public override void SetAnimData(int currentShow , int nowScene , int nextScene)
	{
		// Integer division pairs the shows: 1-2 give 0, 3-4 give 1 and 5-6 give 2, so show 3 sets
		// m_AfterSpin 505 and m_Auto1 5002.
		int bre = (currentShow - 1) / 2;
		
		m_AfterSpin =  504 + bre;
		m_Auto1		=  5001 + bre;
		m_Auto2		=  50001 + bre;

		// A show outside 1 to 6 leaves m_AfterStop3 as it was.
		if (currentShow == 1)
		{
			m_AfterStop3 = 501002;
		}
		else if (currentShow == 2)
		{
			m_AfterStop3 = 501001;
		}
		else if (currentShow == 3)
		{
			m_AfterStop3 = 501004;
		}
		else if (currentShow == 4)
		{
			m_AfterStop3 = 501003;
		}
		else if (currentShow == 5)
		{
			m_AfterStop3 = 501006;
		}
		else if (currentShow == 6)
		{
			m_AfterStop3 = 501005;
		}
	}

}
