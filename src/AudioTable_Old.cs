/*
 * Reads a tab-separated text resource into a static dictionary of audio entries keyed by event
 * name, starting when the component starts. ReadAudioData gets the text through LoadFile, replaces
 * AudioList with a new dictionary, splits the text into lines and passes each line to ParseData.
 * ParseData either adds a file to an entry that already exists or creates a new entry. AudioList
 * is static and shared by every instance, and a load that succeeds throws away whatever the table
 * held before.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class AudioTable_Old : MonoBehaviour {

    public static string AudioDataFileName = "Audio/AudioData";

    /// <summary>
    /// These are the column positions in a tab-separated line, and DataMax is the smallest number
    /// of columns a line must have.
    /// </summary>
    enum AudioDataIndexType {
        Game = 0,
        Type = 1,
        EventName = 2,
        AudioFile = 3,
        DataMax = 4
    }

    public static Dictionary<string, AudioData> AudioList = new Dictionary<string, AudioData>();

    public AudioTable_Old () {}

    /// <summary>
    /// Returns null when the resource is missing, and ReadAudioData then logs an error and leaves
    /// AudioList as it was.
    /// </summary>
    static string LoadFile() {
        TextAsset range_asset = Resources.Load<TextAsset>(AudioDataFileName);
        if (range_asset == null)
            return null;
        string range_file = range_asset.ToString();
        return range_file;
    }

    public static void ReadAudioData() {
        string range_file = LoadFile();

        if (string.IsNullOrEmpty(range_file)) {
            Debuger.LogError("Can't load Audio Data");
            return;
        }

        AudioList = new Dictionary<string, AudioData>();
        AudioData range_data;
        // Splits on both '\r' and '\n', so CRLF line endings leave empty entries between lines,
        // which are skipped.
        string[] range_str  = range_file.Split(new char[] { '\r', '\n' });

        for (int range_i = 0; range_i < range_str.Length; range_i++) {
            ParseData(range_str[range_i]);
        }
    }

    /// <summary>
    /// For example, "g\tsfx\tClick\tclick_a" creates entry Click with Files [click_a], and a later
    /// "g\tsfx\tClick\tclick_b" adds click_b to the same entry. The Game column is read but never
    /// stored.
    /// </summary>
    static AudioData ParseData(string p_fdata) {

        if (string.IsNullOrEmpty(p_fdata)) {
            return null;
        }

        string[] range_str = p_fdata.Split('\t');

        // A line with fewer than four tab fields is logged and skipped, and any fields after the
        // fourth are ignored.
        if (range_str.Length < (int)AudioDataIndexType.DataMax) {
            Debuger.LogError("Error AudioData " + p_fdata);
            return null;
        }
        print(p_fdata);

        // 0   1   2   3 : Game Type Name File
        string game     = range_str[(int)AudioDataIndexType.Game];
        string type     = range_str[(int)AudioDataIndexType.Type];
        string name     = range_str[(int)AudioDataIndexType.EventName];
        string file     = range_str[(int)AudioDataIndexType.AudioFile];


        AudioData pAudioData;
        // When an event name repeats, only the file is merged in, and only if it is not already
        // listed. The Type from the first line is kept.
        if (AudioList.TryGetValue(name, out pAudioData)) {
            if (!pAudioData.Files.Contains(file))
                pAudioData.Files.Add(file);
            return pAudioData;
        }

        pAudioData = new AudioData();
        pAudioData.Name = name;
        pAudioData.Type = type;
        pAudioData.Files = new List<string>();
        pAudioData.Files.Add(file);
        pAudioData.Actions = new List<string>();

        AudioList.Add(name, pAudioData);
        print(p_fdata + " ok");
        return pAudioData;
    }

    void Start () {
        ReadAudioData();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
