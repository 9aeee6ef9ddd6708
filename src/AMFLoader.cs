/*
 * Debug tool: a button click reads a fixed binary file from the project's data folder, skips two
 * length-prefixed header blocks, deserializes the remaining bytes as an AMF object and logs its
 * contents, descending into nested tables and arrays.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using AMF;

public class AMFLoader : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}
    void OnGUI()
    {
        GUILayout.BeginVertical();
        // GUILayout.Button returns true only on the GUI event in which the click happens, so the
        // load runs once per click.
        if (GUILayout.Button("Init AMF"))
        {
            AFMLoad();
        }
    }

    private void AFMLoad()
    {
        byte[] bl = File.ReadAllBytes(Application.dataPath + "/UCSS/AMFDemo/testContainer.bin");
        // The first four bytes hold a big-endian length, and reversing them lets BitConverter read
        // it on a little-endian machine. For example, a first length of 10 gives hb 14, a second
        // length of 20 gives be 24, and the copied payload then starts at f1 = 42.
        byte[] aa = new byte[] { bl[3], bl[2], bl[1], bl[0] };
        int hb = BitConverter.ToInt32(aa, 0) + 4;
        byte[] bb = new byte[] { bl[hb + 3], bl[hb + 2], bl[hb + 1], bl[hb + 0] };
        int be = BitConverter.ToInt32(bb, 0) + 4;
        int f1 = hb + be + 4;
        int p1 = bl.Length - f1;
        byte[] ftrain = new byte[p1];


        Array.ConstrainedCopy(bl, f1, ftrain, 0, p1);
        AMFDeserializer desert = new AMFDeserializer(new MemoryStream(ftrain));
        AMFObject obj = (AMFObject)desert.ReadAMFObjectFromByteArray();
        ShowAMFObjectContent(obj);
    }

    void ShowAMFObjectContent(object data)
    {
        AMFObject obj1;
        obj1 = (AMFObject)data;
        foreach (System.Collections.DictionaryEntry entry in (Hashtable)obj1)
        {
             if (entry.Value as AMFObject != null)
             {
                 Debuger.Log("=====Map===== key :" + entry.Key);
                 ShowAMFObjectContent(entry.Value);
                 Debuger.Log("=============");
             }

             else if (entry.Value as object[] != null)
             {
                 object[] hh = entry.Value as object[];
                 foreach (object bb in hh)
                 {
                     ShowAMFObjectContent(bb);
                 }
             }
             else
             {
                 Debuger.Log("[ShowAMFObjectContent] " + entry.Key + " = " + entry.Value);
             }
        }
    }
}
