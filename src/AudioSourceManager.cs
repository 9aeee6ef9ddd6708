/*
 * Looks up entries by key in the public audioSources Hashtable and casts each to AudioEntry.
 */
using System.Collections;

public class AudioSourceManager
{
	public Hashtable audioSources;

	public static AudioSourceManager instance;

	public AudioEntry getAudioSources(string key)
	{
		return (AudioEntry)audioSources[key];
	}
}
