/// <summary>
/// Sounds that go with the intro videos, played through AudioManager by audio id.
/// </summary>
public class AudioVideoManager
{
    public static readonly AudioVideoManager instance = new AudioVideoManager();

    public void AudioPlayAction(int audioID)
    {
        AudioManager.instance.EffectSound_Play(audioID);
    }

    public void AudioStopAction(int audioID)
    {
        AudioManager.instance.EffectSound_Stop(audioID);
    }
}
