/*
 * Loads a tab-separated text resource at startup into a static dictionary of audio events keyed by
 * event name. ReadAudioData replaces the dictionary and passes each line to ParseData, which
 * either adds a new event or appends a new file to an existing one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AudioTable : MonoBehaviour
{
    public static string AudioDataFileName = "Audio/AudioData";

    public static Dictionary<string, AudioData> AudioList = new Dictionary<string, AudioData>();

    /// <summary>
    /// Column positions in each line. DataMax is the column count, 4, that a line needs.
    /// </summary>
    enum AudioDataIndexType
    {
        Game,
        Type,
        EventName,
        AudioFile,

        DataMax,
    }

    static string LoadFile()
    {
        TextAsset textAsset = (TextAsset)Resources.Load(AudioDataFileName);
        string data = textAsset.ToString();
        return data;
    }

    public static void ReadAudioData()
    {
        string data = LoadFile();

        if (string.IsNullOrEmpty(data))
        {
            Debuger.LogError("Can't load Audio Data");
            return;
        }

        AudioList = new Dictionary<string, AudioData>();

        // Lines are split on '\n', and a trailing '\r' is removed from each line before parsing.
        string[] strLine = data.Split('\n');
        for (int i = 0; i < strLine.Length; ++i)
        {
            ParseData(strLine[i].TrimEnd('\r'));
        }
    }

    private static AudioData ParseData(string p_fdata)
    {
        if (string.IsNullOrEmpty(p_fdata))
        {
            return null;
        }

        string[] strData = p_fdata.Split('\t');

        // Lines with fewer than four fields are logged and skipped. Extra fields are ignored, and
        // the Game column is read but not stored.
        if (strData.Length < (int)AudioDataIndexType.DataMax)
        {
            Debuger.LogError("Error AudioData " + p_fdata);
            return null;
        }

        print(p_fdata);

        string strGame = strData[(int)AudioDataIndexType.Game];
        string strType = strData[(int)AudioDataIndexType.Type];
        string strEventName = strData[(int)AudioDataIndexType.EventName];
        string strAudioFile = strData[(int)AudioDataIndexType.AudioFile];

        AudioData tData;

        // A repeated event name keeps the Type from its first line and adds only file names not
        // yet listed. Two lines for one event with files a and b give Files [a, b].
        if (AudioList.TryGetValue(strEventName, out tData))
        {
            if (!tData.Files.Contains(strAudioFile))
                tData.Files.Add(strAudioFile);
            return tData;
        }

        tData = new AudioData();
        tData.Name = strEventName;
        tData.Type = strType;
        tData.Files = new List<string>();
        tData.Files.Add(strAudioFile);
        tData.Actions = new List<string>();
        AudioList.Add(strEventName, tData);

        print(p_fdata + " ok");
        return tData;
    }

    // Use this for initialization
    void Start()
    {
        ReadAudioData();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
