using System;
using System.Collections.Generic;

/// <summary>
/// Loads the sounds of one game at a time (its id list in AudioTable.bin) into the audio controller,
/// and unloads them when the player goes back to the lobby.
/// </summary>
public class AudioDataControler
{
    private static AudioDataControler m_Instance;

    public static AudioDataControler Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new AudioDataControler();
            }
            return m_Instance;
        }
    }

    private string m_LoadedGame;

    public bool CheckSameSceneAudio(string gameName)
    {
        return m_LoadedGame == gameName;
    }

    public void LoadAudio(string gameName, Action onEnd)
    {
        if (m_LoadedGame != gameName)
        {
            UnLoadAudio();
            List<int> audioList = AudioTable_AMFConfig.instance.getGamehallAudioList(gameName);
            if (audioList != null)
            {
                m_LoadedGame = gameName;
                AudioManager.instance.AddNewItemList(audioList, onEnd);
                return;
            }
        }
        if (onEnd != null)
        {
            onEnd();
        }
    }

    public void UnLoadAudio()
    {
        if (m_LoadedGame == null)
        {
            return;
        }
        foreach (int id in AudioTable_AMFConfig.instance.getGamehallAudioList(m_LoadedGame))
        {
            AudioInfo info = AudioTable_AMFConfig.instance.getAudioItemData(id);
            if (info != null)
            {
                AudioManager.instance.RemoveItem(info.getAudioName());
            }
        }
        m_LoadedGame = null;
    }
}
