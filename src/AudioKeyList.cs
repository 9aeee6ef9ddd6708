/*
 * Pairs a stage name with an untyped list of audio source keys.
 */
using System.Collections;

public class AudioKeyList
{
	public string stageName;

	public ArrayList audioSourceKeyList;
}
