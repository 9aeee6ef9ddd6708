/*
 * Sets two fixed animation ids whatever the show or scene arguments are.
 */
using UnityEngine;



public class PachinSlotAnimCloseDoor : PachinSlotAnimBase
{
	public PachinSlotAnimCloseDoor ()
	{

	}

	public override void SetAnimData(int currentShow , int nowScene , int nextScene)
	{
		m_AfterSpin = 1;
		m_AfterStop3 = 101;
	}

}
