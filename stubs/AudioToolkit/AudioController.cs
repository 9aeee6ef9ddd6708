// Stand-in for the ClockStone Audio Toolkit's AudioController (not to be had here), with the project's own
// AddNewItem/AddNewItemList/RemoveItem: each item is a category of its own name holding one clip from
// Resources "Audio/<name>", played through the engine's AudioSource on an AudioObject.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AudioCategory
{
    internal AudioClip clip;
    internal bool loop;
    internal float volume;
}

public class AudioController : MonoBehaviour
{
    internal static AudioController s_instance;
    internal readonly List<AudioObject> m_playing = new List<AudioObject>();
    readonly Dictionary<string, AudioCategory> m_items = new Dictionary<string, AudioCategory>();
    AudioObject m_music;
    public float musicCrossFadeTime_Out;

    void Awake()
    {
        s_instance = this;
    }

    public static AudioCategory GetCategory(string name)
    {
        AudioCategory category;
        s_instance.m_items.TryGetValue(name, out category);
        return category;
    }

    public static AudioObject Play(string audioID, float volume = 1f, float delay = 0f)
    {
        AudioCategory category = GetCategory(audioID);
        if (category == null)
        {
            Debug.LogWarning("Audio item not found: " + audioID);
            return null;
        }
        AudioObject audio = new GameObject("AudioObject " + audioID).AddComponent<AudioObject>();
        audio.transform.SetParent(s_instance.transform);
        audio.Begin(audioID, category, category.volume * volume, delay);
        s_instance.m_playing.Add(audio);
        return audio;
    }

    // The music playing so far fades out over musicCrossFadeTime_Out; an unknown id only stops it.
    public static AudioObject PlayMusic(string audioID, float volume = 1f)
    {
        if (s_instance.m_music != null)
        {
            s_instance.m_music.Stop(s_instance.musicCrossFadeTime_Out);
        }
        return s_instance.m_music = Play(audioID, volume);
    }

    public static bool Stop(string audioID)
    {
        List<AudioObject> found = s_instance.m_playing.FindAll(a => a.audioID == audioID);
        found.ForEach(a => a.Stop());
        return found.Count > 0;
    }

    public static bool IsPlaying(string audioID)
    {
        return s_instance.m_playing.Exists(a => a.audioID == audioID);
    }

    public static List<AudioObject> GetPlayingAudioObjects()
    {
        return new List<AudioObject>(s_instance.m_playing);
    }

    // playType 0 only loads the clip, 1 then plays it as a sound, 2 as the music.
    public void AddNewItem(string audioID, bool isLoop, bool isLocal, int playType, float volume)
    {
        m_items[audioID] = new AudioCategory { clip = Resources.Load<AudioClip>("Audio/" + audioID), loop = isLoop, volume = volume };
        if (playType == 1)
        {
            Play(audioID);
        }
        else if (playType == 2)
        {
            PlayMusic(audioID);
        }
    }

    // The ids name entries of the game's audio table, which this library can't read: nothing is loaded.
    public void AddNewItemList(List<int> audioList, Action onEnd)
    {
        if (onEnd != null)
        {
            onEnd();
        }
    }

    public void RemoveItem(string audioID)
    {
        Stop(audioID);
        m_items.Remove(audioID);
    }
}
