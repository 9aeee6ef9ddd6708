/*
 * Loads a binary file from StreamingAssets/binData once, skips two big-endian length-prefixed
 * blocks, and deserializes the remaining bytes as AMF into a shared hashtable.
 */
using System;
using System.IO;
using UnityEngine;
using MiniJSON;
using System.Collections;
using AMF;
/// <summary>
/// Config loader.
/// AMF解析配置文件类
/// </summary>
public class AMFConfigLoader
{
	/// <summary>
	/// Null until the first load completes, so later calls return early.
	/// </summary>
	protected Hashtable amfConfigData;
	
	/// <summary>
	/// 加载AMF配置文件
	/// </summary>
	/// <param name="fileName">配置文件名</param>
	public virtual void LoadFromPath(string fileName)
	{
		if(amfConfigData!=null)
		{
			return;
		}
		byte[] originalByteArr=null; 
		string path=string.Empty;
		path=Application.streamingAssetsPath+"/binData/"+fileName;
	 
		//array to byte
		WWW www=new WWW(path);
		// Blocks the calling thread until the download finishes, because the bytes are read right
		// after.
		while (!www.isDone) {
			; //这里用while循环等待加载，必须等文件获取完成后，才能执行后面的语句
		}
		originalByteArr=www.bytes;
		
 
		// The bytes are reversed so BitConverter reads a big-endian length on a little-endian
		// host.
		byte[] tempBys=new byte[]{originalByteArr[3],originalByteArr[2],originalByteArr[1],originalByteArr[0]};
		int allHeadLength=BitConverter.ToInt32(tempBys,0)+4;
 
		byte[] strLengthBytes=new byte[]{originalByteArr[allHeadLength+3],originalByteArr[allHeadLength+2],originalByteArr[allHeadLength+1],originalByteArr[allHeadLength+0]};
		int strLength=BitConverter.ToInt32(strLengthBytes,0)+4;
		// For example, a header length of 10 gives 14; a string length of 6 gives 10; the skip is
		// 14+10+4=28.
		int totalSkipLength=allHeadLength+strLength+4;
		 
 
		//config byte
		int configBytesLen=originalByteArr.Length-totalSkipLength;
		byte[] configBytes=new byte[configBytesLen];
		Array.ConstrainedCopy(originalByteArr,totalSkipLength,configBytes,0,configBytesLen);
	 
 
        AMFDeserializer deserializer = new AMFDeserializer(new MemoryStream(configBytes));
		amfConfigData=deserializer.ReadAMFObjectFromByteArray();
 
	}
	
}
