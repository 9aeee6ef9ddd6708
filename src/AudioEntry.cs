/// <summary>
/// Holds one clip's metadata; filePath puts the sound folder before name when type is exactly
/// "Sound", and otherwise the BGM folder.
/// </summary>
public class AudioEntry
{
	public string id;

	public string type;

	public string category;

	public string subcategory;

	public string name;

	public float volume;

	public string filePath
	{
		get
		{
			string text = (!(type == "Sound")) ? UtilityConfig.getAudioBGMPath() : UtilityConfig.getAudioSoundPath();
			return text + name;
		}
	}
}
