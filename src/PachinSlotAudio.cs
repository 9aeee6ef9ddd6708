using UnityEngine;
using System.Collections.Generic;

public class PachinSlotAudio : MonoBehaviour {

	List<int> m_LoopList = new List<int>();

	void Start()
	{

	}

	public void SetAudioData( PachinSlotAudioData data, string name )
	{
		// An AnimIdx of zero is ignored, so it never plays.
		if( data.AnimIdx == 0 )
			return;
		
		if( data.AudioType == 0 )
		{
			// Only AudioType 0 entries play, when the name is the decimal text of AnimIdx; for
			// example AnimIdx 12 plays for name "12".
			if( name == data.AnimIdx.ToString() )
			{
				Play( data );
				return;
			}
		}

	}

	public void Play( PachinSlotAudioData data )
	{
		bool bIsLoop = false;
		// PlayType 1 or 2 records the AnimIdx in m_LoopList; repeats are added again.
		if( data.PlayType == 1 || data.PlayType == 2 )
		{
			bIsLoop = true;
			m_LoopList.Add( data.AnimIdx );
		}

		AudioManager.instance.EffectSound_Play( data.AnimIdx, 0.8f, false, 0.0f );
	}
}
