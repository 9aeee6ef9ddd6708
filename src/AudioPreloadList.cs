/*
 * Resolves a key to its AudioKeyList and maps each stored source key to the filePath of the entry
 * AudioSourceManager returns; a key absent from the table yields an empty list.
 */
using System.Collections;
using System.Collections.Generic;

public class AudioPreloadList
{
	public Hashtable audioPreloadList;

	public static AudioPreloadList instance;

	public List<string> getAudioPreloadList(string key)
	{
		List<string> list = new List<string>();
		if (audioPreloadList.ContainsKey(key))
		{
			AudioKeyList audioKeyList = (AudioKeyList)audioPreloadList[key];
			foreach (string item in audioKeyList.audioSourceKeyList)
			{
				list.Add(AudioSourceManager.instance.getAudioSources(item).filePath);
			}
		}
		return list;
	}
}
