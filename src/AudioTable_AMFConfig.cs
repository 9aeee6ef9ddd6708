/*
 * Lazily created singleton that loads an audio table from a binary config and indexes its entries
 * three ways: by numeric id, by name without the .ogg extension, and as a per-game list of ids. It
 * also keeps a version number for each game. LoadData fills the four dictionaries, and ReLoadData
 * clears them before calling it again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using AMF;

public class AudioTable_AMFConfig : AMFConfigLoader
{
    public static AudioTable_AMFConfig instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new AudioTable_AMFConfig();
            }

            return m_instance;
        }
    }

    Dictionary<string, List<int>> DicGamehallAudio = new Dictionary<string, List<int>>();
    Dictionary<int, AudioInfo> DicAudioItemData = new Dictionary<int, AudioInfo>();
    Dictionary<string, AudioInfo> DicAudioItemData_string = new Dictionary<string, AudioInfo>();
    Dictionary<string, int> DicAudioSevenZip = new Dictionary<string, int>();
    static AudioTable_AMFConfig m_instance = null;

    private AudioTable_AMFConfig()
    {
        LoadData();
    }

    /// <summary>
    /// Clearing first matters because LoadData adds only keys that are absent, so without it old
    /// entries would survive a reload.
    /// </summary>
    public void ReLoadData()
    {
        DicGamehallAudio.Clear();
        DicAudioItemData.Clear();
        DicAudioSevenZip.Clear();
        DicAudioItemData_string.Clear();
        LoadData();
    }

    void LoadData()
    {
        LoadFromPath("AudioTable.bin");
        if (amfConfigData.Contains("audioTable"))
        {
            Hashtable Data = (Hashtable)amfConfigData["audioTable"];
            foreach (DictionaryEntry GameItem in Data)
            {
                string gameName = GameItem.Key.ToString();
                AMFObject audioTable = (AMFObject)GameItem.Value;
                // A game missing version or audioInfoList ends the whole load through return.
                // Games read before it stay, and later ones are not read.
                if (!((Hashtable)audioTable).Contains("version") || !((Hashtable)audioTable).Contains("audioInfoList"))
                {
                    return;
                }

                // The version must be stored as an int, since it is unboxed directly. The same
                // value is stored per game name, and the first game with a given name wins.
                int version = (int)((Hashtable)audioTable)["version"];
                int sevenZip = Convert.ToInt32(((Hashtable)audioTable)["version"].ToString());
                if (!DicAudioSevenZip.ContainsKey(gameName))
                {
                    DicAudioSevenZip.Add(gameName, sevenZip);
                }

                object[] audioInfoList = (object[])((Hashtable)audioTable)["audioInfoList"];
                List<int> gameHallAudioList = new List<int>();

                for (int i = 0; i < audioInfoList.Length; i++)
                {
                    AMFObject tmpInfo = (AMFObject)audioInfoList[i];
                    // An entry missing any of the three required keys also ends the whole load,
                    // and the current game's id list is then never added.
                    if (!((Hashtable)tmpInfo).Contains("audioId") || !((Hashtable)tmpInfo).Contains("audioName") ||
                        !((Hashtable)tmpInfo).Contains("loop"))
                    {
                        return;
                    }

                    AudioInfo info = new AudioInfo();
                    info.setAudioId(((Hashtable)tmpInfo)["audioId"].ToString());
                    info.setAudioName(((Hashtable)tmpInfo)["audioName"].ToString());
                    info.setLoop((bool)((Hashtable)tmpInfo)["loop"]);
                    // BGM, when present, must be a bool. A missing key yields null and leaves the
                    // info as not BGM.
                    object bgm = ((Hashtable)tmpInfo)["BGM"];
                    info.setisBGM(bgm != null && (bool)bgm);

                    // The first entry with a given id wins across all games, and the id is listed
                    // only under the game that added it first.
                    if (!DicAudioItemData.ContainsKey(Convert.ToInt32(info.getAudioId())))
                    {
                        DicAudioItemData.Add(Convert.ToInt32(info.getAudioId()), info);

                        gameHallAudioList.Add(Convert.ToInt32(info.getAudioId()));
                    }

                    // Name key example: "win.ogg" is stored as "win". A repeated key keeps its
                    // first entry.
                    string key = info.getAudioName().Replace(".ogg", string.Empty);
                    if (!DicAudioItemData_string.ContainsKey(key))
                    {
                        DicAudioItemData_string.Add(key, info);
                    }


                }

                if (!DicGamehallAudio.ContainsKey(gameName))
                {
                    DicGamehallAudio.Add(gameName, gameHallAudioList);
                }
            }
        }
    }

    /// <summary>
    /// Returns the stored list itself, so changes made by the caller change the table. Returns null
    /// for an unknown game.
    /// </summary>
    public List<int> getGamehallAudioList(string gameName)
    {
        if (DicGamehallAudio.ContainsKey(gameName))
        {
            return DicGamehallAudio[gameName];
        }
        return null;
    }

    public AudioInfo getAudioItemData(int audioID)
    {
        if (DicAudioItemData.ContainsKey(audioID))
        {
            return DicAudioItemData[audioID];
        }
        return null;
    }

    /// <summary>
    /// Looks up by name without the .ogg extension and returns null when the name is absent.
    /// </summary>
    public AudioInfo getAudioItemData(string audioName)
    {
        if (DicAudioItemData_string.ContainsKey(audioName))
        {
            return DicAudioItemData_string[audioName];
        }
        return null;
    }

    /// <summary>
    /// Exposes the live dictionary, not a copy.
    /// </summary>
    public Dictionary<string, int> getDicAudioSevenZip
    {
        get
        {
            return DicAudioSevenZip;
        }
    }
}

/// <summary>
/// Plain holder for one audio entry's id, file name, loop flag and BGM flag, filled by LoadData
/// through its setters.
/// </summary>
public class AudioInfo
{
    private string audioId;
    private string audioName;
    private bool loop;
    private bool BGM;

    public AudioInfo() { }
    public string getAudioId()
    {
        return audioId;
    }

    public void setAudioId(string audioId)
    {
        this.audioId = audioId;
    }

    public string getAudioName()
    {
        return audioName;
    }

    public void setAudioName(string audioName)
    {
        this.audioName = audioName;
    }

    public bool isLoop()
    {
        return loop;
    }

    public void setLoop(bool loop)
    {
        this.loop = loop;
    }
    public void setisBGM(bool isBGM)
    {
        this.BGM = isBGM;
    }
    public bool isBGM()
    {
        return this.BGM;
    }
}
