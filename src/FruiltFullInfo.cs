/*
 * Plain data holder: a key, symbol list, score and string-to-int map.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class FruiltFullInfo
{
    public string specKey;
    public List<int> symbol = new List<int>();
    public int socre;
	public Dictionary<string,int> types=new Dictionary<string, int>();
}
;
