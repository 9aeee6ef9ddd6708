/*
 * Plays a big-win animation by loading the loader's prototype under this transform, waiting for
 * its ShowWin to finish, then destroying it.
 */
using System.Collections;
using UnityEngine;

public class BigWinLoaderTransform:BigWinBase
{
	public BigWinLoader loader;

	public override IEnumerator ShowWin(WinType winType, int score)
	{
		var anim = loader.Load(transform, false);
		yield return anim.ShowWin(winType, score);
		loader.Destroy();
	}	
}
