/*
 * Bulletin title list with a last modify time; the list starts empty, not null.
 */
using System.Collections.Generic;
using UnityEngine;

public class BulletinListInfo {
	private static long serialVersionUID = 3119526873972947850L;
	public List<BulletinTitleInfo> bulletinList = new List<BulletinTitleInfo>();
	public long lastModifyTime;
    public int errorCode;
}
