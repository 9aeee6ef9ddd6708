/*
 * Deep-copies an object graph by binary-serializing it into memory and deserializing a new copy.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;


public class ObjectManager
{
	//物件複製專用！允許子類別要宣告[Serializable]
	public static T DeepClone<T>(T obj)
	{
		using (var ms = new MemoryStream()) 
		{
			var dcs = new BinaryFormatter ();
			dcs.Serialize (ms, obj);
			// Rewinds the stream so Deserialize reads from the start of the bytes just written.
			ms.Position = 0;
			return (T) dcs.Deserialize (ms);
		}
	}
}
